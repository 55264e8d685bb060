/*
 * Option settings with their default values. The constructor calls ResetValue, so every new
 * instance starts from these defaults, and Serializable lets the public fields be saved.
 */
using System;
using UnityEngine;
using DataSet;

/// <summary>
/// ゲ?ムオプション引数
/// </summary>
[Serializable]
public class DefaultDataSet :IOptionDataSetBase
{
	public bool   	quitDialog;
	public bool   	quickSaveDialog;
	public bool   	quickLoadDialog;
	public bool   	sleepDialog;
	public bool   	battleStartDialog;
	public int	 	windowSize;
	public	bool[]	Dialogs;
	public int 		controlerMode;			//ウィンドウモード(0:起動ウインドウサイズ固定 1:起動解像度をfulhdまで拡張)
	public float	movespeed;
	public int		targetFrameRate;

	public DefaultDataSet()
	{
		this.ResetValue();
	}

	//初期化
	public void ResetValue()
	{
		// Overwrites every field, so calling it later restores all defaults.
		quitDialog=true;
		quickSaveDialog=true;
		quickLoadDialog=true;
		sleepDialog=true;
		battleStartDialog=true;

		windowSize=0;

		// Ten dialog switches, all on by default.
		Dialogs=new bool[]{true,true,true,true,true,true,true,true,true,true};

		controlerMode=0;
		movespeed=0.3f;
		targetFrameRate=1;
	}
}
