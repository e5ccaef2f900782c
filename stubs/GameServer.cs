// Stands in for the game's server, CONECT_BD's other end: players and their referral codes, coupons, gifts, the jackpot, the tournaments
// (their schedule, entrants and ranking), the machine settings and the clock. Players, devices, coupons, referrals, the jackpot and
// the clock's last time are kept in server.json beside the data folder (persistentDataPath), so they last between starts and every
// data folder there meets on them; the tournaments' entrants stay in memory. Not the real server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

public class GameServer
{
	public class User
	{
		public string Id, Device, Facebook, Name, Code, Redeemed;
		public int Referrals, ReferralsPaid;
		public bool Online, Gifted;
		public List<string> Coupons = new List<string>();
	}

	// Coins for each side of a redeemed referral code (the coupon panel shows referrals x 25000).
	public const long ReferralCoins = 25000;
	// Codes are made of icon numbers 00 to Icons-1.
	public int Icons = 16;
	public Dictionary<string, User> Users = new Dictionary<string, User>();
	public Dictionary<string, long> Coupons = new Dictionary<string, long>();
	// Machine id -> FREQ string as DATA.Awake parses it: "HUECO[&symbol-f1-f2-f3...]".
	public Dictionary<int, string> Machines = new Dictionary<int, string>();
	public List<string> Orders = new List<string>();
	public DateTime JackpotStart;
	public long JackpotBase = 500000, JackpotIncrement = 5, JackpotCoins;
	public string JackpotName = "", JackpotFacebook = "0";
	public int JackpotAvatar;
	// A gift for every player at their next login: its text, COIN or XP, and the coins or minutes of double XP.
	public string[] Gift;
	public string[] TournamentNames = { "HOURLY TOURNAMENT", "HOURLY TOURNAMENT", "DAILY TOURNAMENT" };
	Random random = new Random();

	public GameServer()
	{
		JackpotStart = Now;
		for (int id = 1; id <= 15; id++) Machines[id] = "30";
		if (Load())
		{
			if (Clock > Started) Started = Clock;
			return;
		}
		foreach (long coins in new long[] { 5000, 10000, 25000, 50000 }) Coupons[NewCode(3)] = coins;
		Save();
	}

	// Reads the file again before each request, so that games running at once see each other's changes.
	bool Load()
	{
		if (!File.Exists(FilePath)) return false;
		Saved saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(FilePath), Json);
		Users = saved.Users;
		Coupons = saved.Coupons;
		JackpotStart = saved.JackpotStart;
		JackpotCoins = saved.JackpotCoins;
		JackpotName = saved.JackpotName;
		JackpotFacebook = saved.JackpotFacebook;
		JackpotAvatar = saved.JackpotAvatar;
		Clock = saved.Clock;
		return true;
	}

	// The file beside the data folder that keeps what lasts between starts.
	public static string FilePath { get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(UnityEngine.Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar)), "server.json"); } }
	static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

	class Saved
	{
		public Dictionary<string, User> Users;
		public Dictionary<string, long> Coupons;
		public DateTime JackpotStart;
		public long JackpotCoins;
		public string JackpotName, JackpotFacebook;
		public int JackpotAvatar;
		public DateTime Clock;
	}

	void Save()
	{
		File.WriteAllText(FilePath, JsonSerializer.Serialize(new Saved { Users = Users, Coupons = Coupons, JackpotStart = JackpotStart, JackpotCoins = JackpotCoins,
			JackpotName = JackpotName, JackpotFacebook = JackpotFacebook, JackpotAvatar = JackpotAvatar, Clock = Now }, Json));
	}

	// The clock: this machine's time when the server started, or the last time kept in the file when that is later (a server's
	// clock never goes back), moved on by the game's time (the host's frames).
	public DateTime Started = DateTime.Now;
	DateTime Clock;
	public DateTime Now { get { return Started.AddSeconds(UnityEngine.Time.realtimeSinceStartup); } }

	// A Facebook id finds its account; otherwise the account userId is used (a guest who signs in with Facebook keeps it). Unknown players get a new guest account on this device.
	public User Login(string userId, string device, string facebook, string name)
	{
		Load();
		User user = null;
		foreach (User u in Users.Values) if (facebook != "0" && u.Facebook == facebook) user = u;
		if (user == null && Users.ContainsKey(userId) && Users[userId].Facebook == "0") user = Users[userId];
		if (user == null)
		{
			user = new User { Id = Guid.NewGuid().ToString("N"), Device = device, Facebook = "0", Name = "GUEST", Code = NewCode(5) };
			Users[user.Id] = user;
		}
		if (facebook != "0")
		{
			user.Facebook = facebook;
			user.Name = name;
		}
		user.Online = true;
		Save();
		return user;
	}

	public void Logout(string userId) { Load(); Users[userId].Online = false; Save(); }

	// The account plays on this device from now on.
	public void Activate(string userId, string device) { Load(); Users[userId].Device = device; Save(); }

	// "OK" with the coins, "USED" when this player already redeemed it, "INVALID" when no such coupon exists.
	public string RedeemCoupon(string userId, string code, out long coins)
	{
		Load();
		coins = 0;
		if (!Coupons.ContainsKey(code)) return "INVALID";
		if (Users[userId].Coupons.Contains(code)) return "USED";
		Users[userId].Coupons.Add(code);
		Save();
		coins = Coupons[code];
		return "OK";
	}

	// A player redeems one friend's code, ever: "OK" with the coins, "OWN", "USED" or "INVALID". The friend gets a referral.
	public string RedeemReferral(string userId, string code, out long coins)
	{
		Load();
		coins = 0;
		User owner = null;
		foreach (User u in Users.Values) if (u.Code == code) owner = u;
		if (owner == null) return "INVALID";
		if (owner.Id == userId) return "OWN";
		if (Users[userId].Redeemed != null) return "USED";
		Users[userId].Redeemed = code;
		owner.Referrals++;
		Save();
		coins = ReferralCoins;
		return "OK";
	}

	// The player's referral count, and the coins for the referrals not paid before (paid now).
	public int CollectReferrals(string userId, out long coins)
	{
		Load();
		User user = Users[userId];
		coins = (user.Referrals - user.ReferralsPaid) * ReferralCoins;
		user.ReferralsPaid = user.Referrals;
		Save();
		return user.Referrals;
	}

	public string ReferralCode(string userId) { return Users[userId].Code; }

	// The pool grows by JackpotIncrement a second from JackpotStart; a win records the winner and starts it again.
	public void JackpotWon(string userId, int avatar)
	{
		Load();
		JackpotCoins = JackpotBase + (long)(Now - JackpotStart).TotalSeconds * JackpotIncrement;
		JackpotName = Users[userId].Name;
		JackpotFacebook = Users[userId].Facebook;
		JackpotAvatar = avatar;
		JackpotStart = Now;
		Save();
	}

	// Coin tiers are sold against a store payment, and none ever reaches this stand-in: the order stays unpaid.
	public virtual bool Purchase(string userId, int tier)
	{
		Orders.Add(userId + " TIER_" + tier);
		return false;
	}

	// The gift, once for each player; null when there is none or it was taken.
	public string[] TakeGift(string userId)
	{
		Load();
		if (Gift == null || Users[userId].Gifted) return null;
		Users[userId].Gifted = true;
		Save();
		return Gift;
	}

	// Starts of the tournaments named in TournamentNames: one every full hour, and a daily one at 20:00.
	public DateTime[] TournamentStarts()
	{
		DateTime hour = Now.Date.AddHours(Now.Hour + 1), daily = Now.Date.AddHours(20);
		return new DateTime[] { hour, hour.AddHours(1), daily > Now ? daily : daily.AddDays(1) };
	}

	// The tournaments: one a full hour, the daily one at 20:00 with five times the prizes. The entrants are the players that
	// send points and others kept here (20 to 60 a tournament), whose points grow at their own rate, most of them slowly.
	public class Entrant
	{
		public string Id, Name;
		public long Avatar;
		public float Points, Rate;
	}

	public class Standing
	{
		public string Name;
		public DateTime Start;
		public int Seconds, Players, Multi, Position;
		public float Points;
	}

	// A player's rank counts from this many points; below them the panel shows the qualifying points.
	public const float Qualify = 5f;
	public DateTime TournamentStart, LastStart;
	// The running tournament's entrants, best first, and the final table of the one before.
	public List<Entrant> Entrants = new List<Entrant>(), LastEntrants = new List<Entrant>();
	public string[] EntrantNames = { "LUCIA", "MATEO", "SOFIA", "HUGO", "MARTINA", "LEO", "VALERIA", "DANIEL", "PAULA", "ALEX", "CARMEN", "DIEGO" };

	public string TournamentName(DateTime start) { return TournamentNames[start.Hour == 20 ? 2 : 0]; }

	// Adds the points a player earned since the last call to the running tournament; answers the player's standing in it.
	public Standing Tournament(string userId, float points)
	{
		// Each send keeps the clock in the file.
		Load();
		Save();
		RunTournaments();
		Entrant me = Entrants.Find(e => e.Id == userId);
		if (me == null) Entrants.Add(me = new Entrant { Id = userId, Name = Users[userId].Name });
		me.Points += points;
		Entrants = Entrants.OrderByDescending(e => e.Points).ToList();
		return Stand(Entrants, TournamentStart, userId);
	}

	// The entrant at a rank (1 the best) of the tournament that started at start (the running one or the one before), or null.
	public Entrant Rank(DateTime start, int position)
	{
		List<Entrant> table = start == LastStart ? LastEntrants : Entrants;
		return position >= 1 && position <= table.Count ? table[position - 1] : null;
	}

	// The player's final standing in the tournament that started at start, or null when the player was not in it.
	public Standing Result(string userId, DateTime start)
	{
		RunTournaments();
		return start == LastStart ? Stand(LastEntrants, LastStart, userId) : null;
	}

	// Moves the others' points on to the clock; at a full hour the running tournament ends with its final table and the next one starts.
	void RunTournaments()
	{
		DateTime hour = Now.Date.AddHours(Now.Hour);
		if (TournamentStart != hour && Entrants.Count > 0)
		{
			Advance(TournamentStart.AddHours(1));
			LastStart = TournamentStart;
			LastEntrants = Entrants;
		}
		if (TournamentStart != hour)
		{
			TournamentStart = hour;
			Entrants = new List<Entrant>();
			for (int i = random.Next(20, 61); i > 0; i--)
				Entrants.Add(new Entrant { Name = EntrantNames[random.Next(EntrantNames.Length)], Avatar = random.Next(36), Rate = 0.02f * (float)Math.Pow(random.NextDouble(), 4) });
		}
		Advance(Now);
	}

	void Advance(DateTime until)
	{
		foreach (Entrant e in Entrants) if (e.Id == null) e.Points = e.Rate * (float)(until - TournamentStart).TotalSeconds;
		Entrants = Entrants.OrderByDescending(e => e.Points).ToList();
	}

	Standing Stand(List<Entrant> table, DateTime start, string userId)
	{
		Entrant me = table.Find(e => e.Id == userId);
		if (me == null) return null;
		return new Standing { Name = TournamentName(start), Start = start, Seconds = (int)(start.AddHours(1) - Now).TotalSeconds, Players = table.Count,
			Multi = start.Hour == 20 ? 5 : 1, Points = me.Points, Position = me.Points >= Qualify ? table.IndexOf(me) + 1 : 0 };
	}

	string NewCode(int icons)
	{
		string code;
		do
		{
			string[] part = new string[icons];
			for (int i = 0; i < icons; i++) part[i] = random.Next(Icons).ToString("D2");
			code = string.Join("-", part);
		}
		while (Coupons.ContainsKey(code) || Users.Values.Any(u => u.Code == code));
		return code;
	}
}
