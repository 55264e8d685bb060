/*
 * Scatters a set number of particle-prefab copies at random spots across this object's rectangle
 * each time Play is called.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    public class CutinParticle : MonoBehaviour
    {
        public GameObject particle;
        public GameObject cutinBG;
        private List<GameObject> sparks = null;
        public int count = 10;

        void Start(){}

        public void Play(int yoffset)
        {
            sparks = new List<GameObject>();
            var maxX = gameObject.GetComponent<RectTransform>().sizeDelta.x;
            var maxY = gameObject.GetComponent<RectTransform>().sizeDelta.y;
            for (var i=0; i<count; i++){
                sparks.Add(Instantiate(particle));
                // Parenting comes first so the localPosition below is measured from this object's
                // centre.
                sparks[i].transform.SetParent(gameObject.transform);
                // x spans the full rect width; y uses a fixed 220-unit band shifted down by
                // yoffset, so yoffset 30 gives -140 to 80.
                sparks[i].transform.localPosition = new Vector3(
                    Random.Range(-maxX/2, maxX/2),
                    Random.Range(-110-yoffset, 110-yoffset),
                    0
                );

            }

        }
    }
}
