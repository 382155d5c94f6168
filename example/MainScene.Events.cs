using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	public static partial class MainScene
	{
		/// <summary>Today's event and the event screens.</summary>
		static partial void BuildEvents(Transform home)
		{
			Transform events = Root("events", false);
			Add<iEventsManager>(events).avents = home.Find("buttons/events");
		}
	}
}
