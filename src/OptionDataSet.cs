/*
 * Holds the game's option settings as one serializable object made of five section objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Ionic.Zlib;
using System;
using System.Security.Cryptography;
using DG.Tweening;
using UnityEngine.EventSystems;

[Serializable]
public class OptionDataSet{
    public DefaultDataSet defaultOption;
    public AvgOptionDataSet avgOption;
    public AudioDataSet audioOption;
    public BattleOptionDataSet battleOption;
    public DungeonOptionDataSet dungeonOption;
    /// <summary>
    /// Builds each section with its own default constructor, so a new instance has no null section.
    /// </summary>
    public OptionDataSet(){
        defaultOption = new DefaultDataSet();
        avgOption = new AvgOptionDataSet();
        audioOption = new AudioDataSet();
        battleOption = new BattleOptionDataSet();
        dungeonOption = new DungeonOptionDataSet();
    }
}
