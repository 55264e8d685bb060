/*
 * Handles calls that carry a ResearchMatrixSet as the first argument, storing it for the named
 * handler that execFunction runs. OnOpenUnit plays a sound, moves a unit whose barrack is -1 to
 * the default barrack as research, and raises the level.
 */
using UnityEngine;
using DataSet;
using Conditions;



namespace Conditions {
    class ResearchMatrixFunctions : coreEventClassBase
    {
        // -----------------------------------------
        // 初期化 
        private ResearchMatrixSet _data;

        // -----------------------------------------
        // 実行関数
        public override int callFunction(string name , object[] arg , object[] option)
        {
            // The cast throws if arg[0] is not a ResearchMatrixSet.
            _data = (ResearchMatrixSet)arg[0];
            return execFunction( name , option );
        }

        public int OnOpenUnit()
        {
            // サウンド出す
            CoreSystem.SoundManager5.Instance.PlaySystem("se/SE0812_comedy.16");

            var data = _data.GetUnit();
            // A null unit, or one with a barrack other than -1, is left unchanged, but the level
            // below still increments.
            if ( data != null && data.barrack == -1)
            {
                data.barrack = _userData.defaultScreenSet.toBarrack;
                data.isResearch = true;
            }
            // バロメーター加算
            _data.level++;


            return 2;
        }

    }
}
