// The video-poker room of the lobby drum.
using UnityEngine;

public static partial class Scene
{
	static GameObject RoomPoker()
	{
		GameObject room = Prefab("ROOM_POKER");
		return room;
	}
}
