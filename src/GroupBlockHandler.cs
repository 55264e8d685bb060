/*
 * Stores the DivisionData passed to Set; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;


using TMPro;
using DG.Tweening;

public class GroupBlockHandler : ComponentsBase{
    public DataSet.DivisionData data;
    void Start(){
    }

    void Update(){
    }

    /// <summary>
    /// Overwrites any earlier data, with no checks.
    /// </summary>
    public void Set(DataSet.DivisionData d){
        data = d;
    }
}
