using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's progress, loaded from and saved to PlayerPrefs.
/// </summary>
public static class UserData
{
	/// <summary>
	/// A key never set reads as the default value (false, 0).
	/// </summary>
	public class Table<T> : Dictionary<string, T>
	{
		public new T this[string key] {
			get { T value; TryGetValue(key, out value); return value; }
			set { base[key] = value; }
		}
	}

	public static Table<bool> flags = new Table<bool>();
	public static Table<int> setting = new Table<int>();
	public static int nowRoom = 1;
	public static int selectedItem;
	public static bool IsDetail;
	/// <summary>
	/// Slots 1 to 6 hold item numbers, 0 for an empty slot; index 0 is unused.
	/// </summary>
	public static int[] itemBag = new int[7];

	/// <summary>
	/// Wipes the progress; the player's choice not to be asked for a review stays.
	/// </summary>
	public static void ResetAllData() {
		bool notShow = flags["NotShow"];
		Clear();
		flags["NotShow"] = notShow;
		Save();
	}

	static void Clear() {
		flags = new Table<bool>();
		setting = new Table<int>();
		itemBag = new int[7];
		nowRoom = 1;
		selectedItem = 0;
	}

	public static void Load() {
		Clear();
		foreach (string key in PlayerPrefs.GetString("flags").Split(',').Where(key => key != string.Empty)) {
			flags[key] = true;
		}
		foreach (string pair in PlayerPrefs.GetString("setting").Split(',').Where(pair => pair != string.Empty)) {
			setting[pair.Split('=')[0]] = int.Parse(pair.Split('=')[1]);
		}
		itemBag = ("0," + PlayerPrefs.GetString("itemBag", "0,0,0,0,0,0")).Split(',').Select(int.Parse).ToArray();
		nowRoom = PlayerPrefs.GetInt("nowRoom", 1);
	}

	public static void Save() {
		PlayerPrefs.SetString("flags", string.Join(",", flags.Where(flag => flag.Value).Select(flag => flag.Key)));
		PlayerPrefs.SetString("setting", string.Join(",", setting.Select(pair => pair.Key + "=" + pair.Value)));
		PlayerPrefs.SetString("itemBag", string.Join(",", itemBag.Skip(1)));
		PlayerPrefs.SetInt("nowRoom", nowRoom);
		PlayerPrefs.Save();
	}
}
