/*
 * Keeps the racing game's saved state in PlayerPrefs: the sound flag, the selected car, a bitmask
 * of unlocked cars, gold, and a top-20 score list stored as JSON. Init should run before selectCar
 * is read, because it loads the saved car and checks it against unlockCar. Init also starts an
 * IceTimer whose callback sends Escape or Home presses to BaseUI.OnBackCommand, and it grants a
 * one-time gold bonus. Most properties read and write PlayerPrefs directly, and save flushes them
 * to storage.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

/// <summary>
/// local save data
/// </summary>
public sealed class LocalDB {
	#region 写死的字段
	// <常量> =========================================
	const string SOUND_OFF = "Racing3D.soundOff";
	const string RANK_LIST = "Racing3D.ranklist";
	const string SELECT_CAR = "Racing3D.selectCar";
	const string UNLOCK_CAR = "Racing3D.unlockCar";
	const string GOLD = "Racing3D.gold";
	
	// 附赠的版本
	const string VER_REWARD = "Racing3D_1.0.0";
	// </常量> ========================================
	
	private static List<RankObj> _rankList;
	
	private LocalDB () {
	}
	
	#endregion
	
	static int _selectCar = -1;
	
	public static void Clear() {
		PlayerPrefs.DeleteAll();
	}
	
	static bool _hasInit;
	public static void Init() {
		if (_hasInit) return;
		
		IceTimer.Start(0.012f, int.MaxValue, delegate {
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Home)) {
				BaseUI.OnBackCommand();
			}
		}, null, true);
		
		_hasInit = true;
		
		//		遍历一次属性变量
		{
			_rankList = rankList;
			soundOff = soundOff;

			// int
			_selectCar = PlayerPrefs.GetInt(SELECT_CAR, 0);
			// Falls back to car 0 when the saved car's bit is not set in unlockCar; for example,
			// car 2 with unlockCar 3 gives (1<<2)&3 = 0, so car 0.
			_selectCar = ((1 << _selectCar) & unlockCar) != 0 ? _selectCar : 0;
			
			// The key defaults to 1 when absent, so the 2000 gold is granted only once; the key is
			// cleared inside the delayed callback, not here.
			if (PlayerPrefs.GetInt(VER_REWARD, 1) > 0) {
				IceTimer.Start(2, 1, null, delegate {
					PlayerPrefs.SetInt(VER_REWARD, 0);
					gold += 2000;

					UnityFacade.instance().toast("+ $2000");
				}, true);
			}
		}
	}
	
	public static List<RankObj> rankList {
		get {
			if (_rankList == null) {
				String info = PlayerPrefs.GetString(RANK_LIST,null);
				_rankList = new List<RankObj>();
				if (info != null && info != String.Empty) {
					foreach (JsonData each in JsonMapper.ToObject<List<JsonData>>(info)) {
						RankObj row = new RankObj();
						row.name = (string)each["name"];
						row.score = (int)each["score"];
						_rankList.Add(row);
					}
				}
			}
			return _rankList;
		}
	}
	
	public static bool soundOff {
		set {
			PlayerPrefs.SetInt(SOUND_OFF, value? 1 : 0);
		}
		get {
			return PlayerPrefs.GetInt(SOUND_OFF, 0) > 0;
		}
	}
	
	public static void addScore(string pname, int score){
		RankObj newObj = new RankObj();
		newObj.name = pname;
		newObj.score = score;
		rankList.Add(newObj);
		rankList.Sort(_compareTo);
		// Keeps only the 20 highest scores after the descending sort; for example, 23 entries drop
		// 3 starting at index 20.
		int removedSpace = rankList.Count - 20;
		if (removedSpace > 0) {
			rankList.RemoveRange(20, removedSpace);
		}
		PlayerPrefs.SetString(RANK_LIST, JsonMapper.ToJson(rankList));
		Debug.Log(PlayerPrefs.GetString(RANK_LIST));
	}
	
	private static int _compareTo(RankObj obj1, RankObj obj2) {
		return obj1.score > obj2.score ? -1 : obj1.score == obj2.score ? 0 : 1;
	}
	
	
	/// <summary>
	/// 车辆
	/// </summary>
	public static int selectCar {
		get { return _selectCar; }
		set { _selectCar = value; PlayerPrefs.SetInt(SELECT_CAR, value); }
	}
	
	public static byte unlockCar {
		set {
			PlayerPrefs.SetInt(UNLOCK_CAR, value);
		}
		get {
			// The default of 1 means that on a fresh install only car 0 is unlocked.
			return (byte)PlayerPrefs.GetInt(UNLOCK_CAR, 1);
		}
	}
	
	public static int gold {
		get {
			return PlayerPrefs.GetInt(GOLD, 0);
		}
		set {
			PlayerPrefs.SetInt(GOLD, value);
		}
	}
	
	public static void save() {
		PlayerPrefs.Save();
	}
}
