/*
 * Renders one MissionDataSet into the mission detail panel each time
 * MissionControl.OnMissionSelect passes the selected entry to DrawList. The limit line merges the
 * deadline with the moved cost. Reward resources, goal and provision turn counts and the win, lose
 * and special condition texts are copied in. The special reward string for the current difficulty
 * is parsed into item lines. The side image, comment, kill counters and mask overlay follow user
 * settings and state, and the fields checked against null are optional parts of the panel.
 */
using DataSet;
using UnityEngine;
using CoreSystem;
using UnityEngine.UI;

/// <summary>
/// ミッション選択画面の左下に表示する、ミッション情報クラス
/// </summary>
public class MissionInfoHandler : ComponentsBase
{
    //ミッション
    [SerializeField]
    [SetComponent("caption1")]
    valueControl captionText;

    //期限
    [SerializeField, SetComponent("limitText")]
    valueControl limit;
    //行軍
    [SerializeField, SetComponent("resource{0}", 4)]
    valueControl[] resource;
    //目標
    [SerializeField, SetComponent("goal")]
    valueControl goal;
    //補給
    [SerializeField, SetComponent("provision")]
    valueControl provision;
    //画像
    [SerializeField, SetComponent("sideview/Image")]
    Image sideImage;
    //コメント
    [SerializeField, SetComponent("sideview/comment")]
    valueControl comment;
    //勝利条件
    [SerializeField, SetComponent("winText")]
    valueControl winText;
    //敗北条件
    [SerializeField, SetComponent("loseText")]
    valueControl loseText;
    //追加条件
    [SerializeField, SetComponent("ssText")]
    valueControl ssText;
    //アイテム
    [SerializeField, SetComponent("itemText")]
    valueControl itemText;

    //インフォメーション
    [SerializeField, SetComponent("infoText")]
    valueControl infoText;

    [SerializeField]
    Image _r18mode;
    [SerializeField]
    Image _masks;

    /// <summary>
    /// Reruns SetControlComponents, which does nothing here.
    /// </summary>
    public override void ResetControlComponents()
    {
        SetControlComponents();
    }

    public override void SetControlComponents()
    {

    }

    void Start()
    {

    }

    public void DrawList(MissionDataSet d)
    {
        // The difficulty value selects which entry of reward.special is shown.
        int df = GameDatas.Instance.userData.gameData.difficulty;

        if (this.captionText != null)
        {
            this.captionText.text = d.name;
        }

        // A limit of -1 uses the mission's own advanceLimit text and 0 uses the 期限無し resource
        // text; any other value is formatted into the 章終了 text, e.g. 3 fills its {0} with 3.
        if (d.limit == -1)
        {
            this.limit.text = d.advanceLimit;
        }
        else if (d.limit == 0)
        {
            this.limit.text = TextResource.Get("scene_mission", "期限無し");
        }
        else
        {
            this.limit.text = string.Format(TextResource.Get("scene_mission", "章終了"), d.limit);
        }

        if (d.moved > 0)
        {
            // The separator is added only when the limit part produced text, so an empty
            // advanceLimit leaves just the moved part.
            if (this.limit.text != string.Empty)
            {
                this.limit.text += " / ";
            }
            // Shows cost over current points, e.g. a cost of 2 with 5 points gives 2/5 after the
            // 行動値 label.
            this.limit.text += string.Format("{0} {1}/{2}", TextResource.Get("scene_mission", "行動値"), d.moved, _userData.gameData.moved);
        }

        // 行軍
        for (int i = 0; i < 4; i++)
        {
            // Requires reward.resource and the resource slots to hold four entries each whenever
            // this branch fills them.
            if (d.reward.resource[0] > 0)
            {
                this.resource[i].gameObject.SetActive(true);
                this.resource[i].value1 = d.reward.resource[i];
            }
            else
            {
                this.resource[i].gameObject.SetActive(false);
            }
        }
        //目標
        this.goal.text = string.Empty;
        // Goal and provision are blanked first, so a mission with 0 in either field does not keep
        // the previous mission's text.
        if (d.goal > 0)
        {
            this.goal.text = string.Format(TextResource.Get("scene_mission", "ターン"), d.goal);
        }
        //補給
        this.provision.text = string.Empty;
        if (d.provision > 0)
        {
            this.provision.text = string.Format(TextResource.Get("scene_mission", "ターン"), d.provision);
        }

        winText.text = d.winConditions;
        loseText.text = d.loseConditions;
        ssText.text = d.spConditions;

        if (string.IsNullOrEmpty(d.reward.special[df]) == false)
        {
            string text = string.Empty;
            string id = d.reward.special[df];
            // reward.special is a semicolon-separated list of id and count pairs. The trailing
            // semicolon is trimmed so Split yields no empty last item; for example, a1;2;b3;1;
            // becomes a1, 2, b3, 1.
            id = (id.EndsWith(";") == true) ? id.TrimEnd(';') : id;
            var filesname = id.Split(';');
            // Stepping by 2 reads each id with its count, so the list must hold an even number of
            // items.
            for(var i=0;i<filesname.Length;i+=2)
            {var cd = GameDatas.Instance.userData.itemDatas.Find(a => a.id == filesname[i]);
                if (cd != null)
                {
                    text += cd.name + " x " + filesname[i + 1] + "\n";
                }
                else
                {
                    // An id not found in itemDatas is shown raw with its count.
                    text += filesname[i] + " x " + filesname[i + 1] + "\n";
                }
            }
            itemText.text = text;
        }
        else
        {
            this.itemText.text = string.Empty;
        }

        if (sideImage != null)
        {
            // The _aa suffix is appended only when r18mode is 0, which selects a different file
            // under quest/ for the same image name.
            var s = _userData.r18mode != 0 ? string.Empty : "_aa";
            sideImage.sprite = BinaryLoad.Load<Sprite>("quest/" + d.image + s + ".png");
        }

        if (this.comment != null)
        {
            this.comment.text = d.comment;
        }

        if (this.infoText != null)
        {
            var text = string.Empty;
            // Writes two lines: the forceData killing count and the count from
            // Divisions.GetEnemyBackStandby.
            text += string.Format("{0} {1}\n", TextResource.Get("scene_mission", "撃破師団数"), _userData.forceData.killing);
            text += string.Format("{0} {1}\n", TextResource.Get("scene_mission", "復活待機師団数"), _userData.Divisions.GetEnemyBackStandby());
            this.infoText.text = text;
        }

        this._r18mode.enabled = (_userData.r18mode == 0);
        // The mask starts hidden, and every true entry in unitmasks re-enables it and replaces the
        // sprite, so the last true index wins; e.g. [false, true, true] shows
        // ExValue.MasksImage[2].
        this._masks.enabled = false;
        for (var i = 0; i < _userData.gameData.unitmasks.Count; i++)
        {
            if (_userData.gameData.unitmasks[i] == false)
            {
                continue;
            }
            this._masks.enabled = true;
            this._masks.sprite = Resources.Load<Sprite>(ExValue.MasksImage[i]);
        }
    }

}
