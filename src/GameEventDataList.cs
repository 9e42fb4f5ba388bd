/*
 * List of GameEventData records that adds nothing to List behavior.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameEventDataList : List<GameEventData> {
	public GameEventDataList() {}
}
