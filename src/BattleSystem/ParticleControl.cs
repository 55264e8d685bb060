/*
 * Removes its GameObject once an effect is over. With a ParticleSystem that happens when the
 * system stops. With nonParticle set it happens after destroyTime seconds, and loopEraser also
 * schedules removal 0.5 s after destroyTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    public class ParticleControl : MonoBehaviour
    {
        public float destroyTime = 1f;
        public bool loopEraser = false;
        public bool nonParticle = false;

        private ParticleSystem pa;
        private float time;
        private bool isRunning;
        // Start is called before the first frame update
        void Start()
        {
            // With nonParticle false the object needs a ParticleSystem, since Update reads pa
            // every frame.
            if (!nonParticle) { pa = gameObject.GetComponent<ParticleSystem>(); }
            if (loopEraser)
            {
                // With destroyTime 1 the object goes about 1.5 s after Start, unless Update has
                // already removed it.
                StartCoroutine(DelayMethod(destroyTime, () =>
                {
                    Destroy(gameObject, 0.5f);
                }));
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (!nonParticle)
            {
                if (pa.isStopped)
                {
                    Destroy(gameObject);
                }

                return;
            }

            time += Time.deltaTime;
            if (time > destroyTime)
            {
                Destroy(gameObject);
            }
        }

        private IEnumerator DelayMethod(float waitTime, System.Action action)
        {
            // isRunning lets only one delay run at a time. A call made while another waits ends
            // without running its action.
            if (!isRunning)
            {
                isRunning = true;
                yield return new WaitForSeconds(waitTime);
                action();
                isRunning = false;
            }
        }
    }
}
