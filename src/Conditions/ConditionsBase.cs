/*
 * Base for condition checks: subclasses answer GetConditions(id) using user data, system data and
 * their flag arrays, read from GameDatas.Instance on each access.
 */
using UnityEngine;

namespace Conditions
{
    public abstract class ConditionsBase
    {
        protected userDataSet _userData { get { return GameDatas.Instance.userData; } }
        protected systemDataSet _systemData { get { return GameDatas.Instance.systemData; } }
        protected int[] _Flags { get { return GameDatas.Instance.userData.Flags; } }
        protected int[] _sFlags { get { return GameDatas.Instance.systemData.Flags; } }


        public abstract bool GetConditions( int id );
    }
}
