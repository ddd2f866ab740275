using UnityEngine;

/// <summary>
/// Grid of sprites shown in the inspector, one row per level, read as rows[k].row[i].
/// </summary>
[System.Serializable]
public class ArrayLayout {

	[System.Serializable]
	public struct rowData {
		public Sprite[] row;
	}

	public rowData[] rows = new rowData[12];
}
