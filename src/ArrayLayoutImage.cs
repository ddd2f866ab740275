using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grid of images shown in the inspector, one row per level, read as rows[k].row[i].
/// </summary>
[System.Serializable]
public class ArrayLayoutImage {

	[System.Serializable]
	public struct rowData {
		public Image[] row;
	}

	public rowData[] rows = new rowData[12];
}
