// Stand-in for the game's analytics manager: the analytics service can't be had here, so each
// design event is written to the log.
using UnityEngine;

public class GAManager : SingeltonBase<GAManager>
{
		public void LogDesignEvent (string eventName)
		{
				Debug.Log ("Analytics design event: " + eventName);
		}
}
