/*
 * Serializable inspector settings for one named sound: its volume, play-on-awake and loop flags,
 * its clip list with a current index, and a Russian-only flag. The audio source and played flag
 * are hidden runtime state filled in by SceneSoundManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Sound
{
    [Serializable]
    public class SceneSound
    {
        public string Name;
        public float Volume = 1;
        public bool PlayOnAwake;
        public bool Loop;
        /// <summary>
        /// Used as an index into Clips, so it must stay below the clip count.
        /// </summary>
        public int CurrentClipID;

        [HideInInspector]
        public SceneSoundAudioSource ScriptAudioSource;
        [HideInInspector]
        public bool IsPlayed = false;

        public List<AudioClip> Clips = new List<AudioClip>();

        public bool IsOnlyRu;
    }
}
