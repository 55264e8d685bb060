/*
 * Groups the audio cues of one view step: voice, BGM and an atoms channel as single ValueData
 * entries, plus any number of sound entries. Each entry holds a file, a delay and a next flag, and
 * Clear replaces every member with fresh empty ones.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class avgViewAudioData
{
    [System.Serializable]
    public class ValueData {
        public string  file;
        public float   delay;
        public bool next;

        public ValueData() {
            Clear();
        }
        public ValueData( ValueData d )
        {
            file  = d.file;
            delay = d.delay;
            next = d.next;
        }

        public void Clear() {
            file = string.Empty;
            delay = 0.0f;
            next = false;
        }


        public bool HasFile()
        {
            return !string.IsNullOrEmpty( file );
        }

        /// <summary>
        /// Matches only the exact spellings "Stop" and "stop"; text such as "STOP" or " stop" is
        /// treated as a file name.
        /// </summary>
        public bool CheckStop()
        {
            return ( file == "Stop" || file == "stop" );
        }
    }

    public ValueData voice;
    public ValueData bgm;
    public ValueData atoms;
    public List<ValueData> sound;

    public avgViewAudioData() {
        Clear();
    }

    public avgViewAudioData( avgViewAudioData d )
    {
        // The new list holds the same ValueData objects as d.sound, so editing an entry through
        // either object affects both. Voice, bgm and atoms below are instead copied field by
        // field.
        sound = new List<ValueData>();
        sound.AddRange( d.sound );

        voice = new ValueData( d.voice );
        bgm   = new ValueData( d.bgm );
        atoms = new ValueData( d.atoms );
    }

    public void Clear() {
        sound = new List<ValueData>();
        voice = new ValueData();
        bgm   = new ValueData();
        atoms = new ValueData();
    }
}
