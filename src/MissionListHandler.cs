/*
 * Keeps a serialized coreListHandler reference and a public list of MissionView.SelectData entries
 * for the component.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MissionListHandler : ComponentsBase{
    [SerializeField]coreListHandler m_coreListHandler;

    public List<MissionView.SelectData> selectlist = new List<MissionView.SelectData>();

    public override void ResetControlComponents()
    {
        // Resetting runs the same steps as the initial setup, so both stay in step.
        SetControlComponents();
    }

    public override void SetControlComponents()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {    
    }

    public void DrawList(){
    }

    private void clearList(){
    }
}
