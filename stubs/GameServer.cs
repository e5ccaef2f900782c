// Stands in for the game's server, CONECT_BD's other end: players and their referral codes, coupons, gifts, the jackpot, the tournament schedule, the machine settings and the clock, all kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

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
		foreach (long coins in new long[] { 5000, 10000, 25000, 50000 }) Coupons[NewCode(3)] = coins;
		for (int id = 1; id <= 15; id++) Machines[id] = "30";
	}

	public DateTime Now { get { return DateTime.Now; } }

	// A Facebook id finds its account; otherwise the account userId is used (a guest who signs in with Facebook keeps it). Unknown players get a new guest account on this device.
	public User Login(string userId, string device, string facebook, string name)
	{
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
		return user;
	}

	public void Logout(string userId) { Users[userId].Online = false; }

	// The account plays on this device from now on.
	public void Activate(string userId, string device) { Users[userId].Device = device; }

	// "OK" with the coins, "USED" when this player already redeemed it, "INVALID" when no such coupon exists.
	public string RedeemCoupon(string userId, string code, out long coins)
	{
		coins = 0;
		if (!Coupons.ContainsKey(code)) return "INVALID";
		if (Users[userId].Coupons.Contains(code)) return "USED";
		Users[userId].Coupons.Add(code);
		coins = Coupons[code];
		return "OK";
	}

	// A player redeems one friend's code, ever: "OK" with the coins, "OWN", "USED" or "INVALID". The friend gets a referral.
	public string RedeemReferral(string userId, string code, out long coins)
	{
		coins = 0;
		User owner = null;
		foreach (User u in Users.Values) if (u.Code == code) owner = u;
		if (owner == null) return "INVALID";
		if (owner.Id == userId) return "OWN";
		if (Users[userId].Redeemed != null) return "USED";
		Users[userId].Redeemed = code;
		owner.Referrals++;
		coins = ReferralCoins;
		return "OK";
	}

	// The player's referral count, and the coins for the referrals not paid before (paid now).
	public int CollectReferrals(string userId, out long coins)
	{
		User user = Users[userId];
		coins = (user.Referrals - user.ReferralsPaid) * ReferralCoins;
		user.ReferralsPaid = user.Referrals;
		return user.Referrals;
	}

	public string ReferralCode(string userId) { return Users[userId].Code; }

	// The pool grows by JackpotIncrement a second from JackpotStart; a win records the winner and starts it again.
	public void JackpotWon(string userId, int avatar)
	{
		JackpotCoins = JackpotBase + (long)(Now - JackpotStart).TotalSeconds * JackpotIncrement;
		JackpotName = Users[userId].Name;
		JackpotFacebook = Users[userId].Facebook;
		JackpotAvatar = avatar;
		JackpotStart = Now;
	}

	// Coin tiers are sold against a store payment, and none ever reaches this stand-in: the order stays unpaid.
	public bool Purchase(string userId, int tier)
	{
		Orders.Add(userId + " TIER_" + tier);
		return false;
	}

	// The gift, once for each player; null when there is none or it was taken.
	public string[] TakeGift(string userId)
	{
		if (Gift == null || Users[userId].Gifted) return null;
		Users[userId].Gifted = true;
		return Gift;
	}

	// Starts of the tournaments named in TournamentNames: one every full hour, and a daily one at 20:00.
	public DateTime[] TournamentStarts()
	{
		DateTime hour = Now.Date.AddHours(Now.Hour + 1), daily = Now.Date.AddHours(20);
		return new DateTime[] { hour, hour.AddHours(1), daily > Now ? daily : daily.AddDays(1) };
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
