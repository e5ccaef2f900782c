// The keno room of the lobby drum.
using UnityEngine;

public static partial class Scene
{
	static GameObject RoomKeno()
	{
		GameObject room = Prefab("ROOM_KENO");
		return room;
	}
}
