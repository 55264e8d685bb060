/*
 * Holds system-wide settings, flags and user selection for serialization, plus helpers for
 * choosing a save slot and recording version, OS, GPU and screen details.
 */
using System;
using Ionic.Zlib;
using UnityEngine;

using System.Runtime.Serialization;

[Serializable]
public class systemDataSet{
	public bool fullScreen = false;
	public int currentUserNo = 1;
	public string currentUserName = string.Empty;
	public int newUserNo = -1;
	public int currentUserPage = 0;
	public AvgSystem.avgDataControlSystem avgDataControl = new AvgSystem.avgDataControlSystem();
	public int[] Flags = new int[100];
	public byte[] Flags8 = new byte[256];
	
	public int debugLevel = 0;
	public string systemInfo = string.Empty;
	public string systemInfo2 = string.Empty;
	public DefaultScreenSet defaultScreenSet = new DefaultScreenSet();
	public byte[] achievements = new byte[32];

	[System.Runtime.Serialization.OnDeserialized]
	internal void OnDeserializingMethod(StreamingContext context){
		// Ensures a non-null screen setting after loading, whatever the stored data held.
		defaultScreenSet = defaultScreenSet ?? new DefaultScreenSet();
	}
	
	public int GetSaveTarget(int n){
		//n:視界の数
		if(currentUserNo > 0){
			// Maps user numbers onto slots 1..n cyclically: with n 3, user 4 gives (3 % 3) + 1 =
			// 1; a user number of 0 or less gives 0.
			return (currentUserNo-1) % n + 1;
		}
		return 0;
	}
	
	public void SetSystemInfo(){
		Resolution res = Screen.currentResolution;
		systemInfo2 = string.Format("Version {0} {1} {2} {3}/{4}MB {5}x{6}@{7}Hz", GameDatas.Instance.systemVersion,
		SystemInfo.operatingSystem, SystemInfo.graphicsDeviceType.ToString(), SystemInfo.graphicsDeviceName,
		SystemInfo.graphicsMemorySize, res.width, res.height, res.refreshRate);
		
		// systemInfo keeps the first string captured; only systemInfo2 is refreshed on later
		// calls.
		if(string.IsNullOrEmpty(systemInfo)) systemInfo = systemInfo2;
	}

}
