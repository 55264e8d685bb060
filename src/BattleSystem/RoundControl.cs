/*
 * Shows the round number and its week and time icons from a RoundCode, and spawns plate views that
 * it tracks by index. RoundInit must run first, because it creates the plates list that ViewPlate
 * appends to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

namespace BattleSystem
{
    public class RoundControl : MonoBehaviour
    {
        public Text text;

        public Image week;

        public Image time;

        public BattleView BV;

        public GameObject platePrefab;

        public GameObject guideBeacon;

        private List<GameObject> plates;

        private RoundCode roundCode;

        public void RoundInit(RoundCode _rd)
        {
            this.roundCode = _rd;
            this.text.text = this.roundCode.value.ToString();
            // Sprite paths append the number directly, e.g. week 3 loads divine03 and time 2 loads
            // day2.
            this.week.sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/divine0" + this.roundCode.week);
            this.time.sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/day" + this.roundCode.time);
            this.plates = new List<GameObject>();
        }

        public Int32 ViewPlate(String plate, Camera cam, GameObject obj, Int32 viewMode, Int32 side)
        {
            // The plate is configured while inactive and activated only just before Play.
            GameObject gameObject = UnityEngine.Object.Instantiate(this.platePrefab);
            gameObject.gameObject.SetActive(false);
            PlateView plateView = gameObject.GetComponent<PlateView>();
            plateView.transform.Find("Text").GetComponent<RectTransform>().anchoredPosition = new Vector2(105f, -3f);
            plateView.Init(cam, obj, this.guideBeacon.transform, Vector2.zero);
            plateView.name = String.Format("type:{0}", viewMode);
            plateView.SetPlate(plate);
            gameObject.gameObject.SetActive(true);
            // The index passed to Play and returned is the count before adding, so plates get 0,
            // 1, 2 in call order.
            Int32 count = this.plates.Count;
            plateView.Play(this.BV.SetMove(5f, true), side, -1, count, viewMode);
            this.plates.Add(gameObject);
            return count;
        }

        public void DelPlate(Int32 i)
        {
            // Does nothing before RoundInit. The entry stays in plates, so other plates keep their
            // indices.
            if (this.plates != null)
            {
                this.plates[i].GetComponent<PlateView>().Delete(i);
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
