/*
 * Keeps a scene-wide list of named SceneSound entries and plays them through static calls. Awake
 * stores the instance and gives each listed sound a child GameObject with a SceneSoundAudioSource.
 * Later entries get the same setup through AddSound. The public methods look a sound up by Name,
 * pick a clip index, and hand the clip to that audio source. They also track IsPlayed, which a
 * coroutine clears once the clip's length has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Com.Services.Localization;
using Assets.Scripts.Com.Sound;
using UnityEngine;

namespace Assets.Scripts.Com
{
    public class SceneSoundManager : MonoBehaviour
    {
        /// <summary>
        /// Awake sets this, and every static method reaches the sound list through it, so none of
        /// them may be called before this component's Awake has run.
        /// </summary>
        private static SceneSoundManager _instance;

        [SerializeField]
        private List<SceneSound> _sounds = new List<SceneSound>();

        void Awake()
        {
            _instance = this;
            GlobalConsts.SoundStateUpdate();

            foreach (SceneSound sound in _sounds)
            {
                InitSound(sound);
            }
        }

        public static void AddSound(SceneSound sound)
        {
            _instance._sounds.Add(sound);
            InitSound(sound);
        }

        private static void InitSound(SceneSound sound)
        {
            GameObject tempObj = new GameObject();
            // Parenting under the manager ties each sound's object to the manager's lifetime, and
            // naming it after the sound makes it easy to find in the hierarchy.
            tempObj.transform.parent = _instance.transform;
            tempObj.name = sound.Name;
            sound.ScriptAudioSource = tempObj.AddComponent<SceneSoundAudioSource>();
            sound.ScriptAudioSource.Init(sound);
        }

        private static SceneSound FindSoundByName(string name)
        {
            // With duplicate names the first entry wins. An unknown name yields null, and every
            // public method below dereferences that result.
            return _instance._sounds.Find((a) => { return a.Name == name; });
        }

        private static void SoundPlay(SceneSound sound, int id)
        {
            // IsOnlyRu sounds play only when the current localization is Russian. No SoundEnd
            // coroutine is started for them, so their IsPlayed stays true until SoundStop.
            if (!sound.IsOnlyRu)
            {
                sound.IsPlayed = true;
                sound.CurrentClipID = id;
                sound.ScriptAudioSource.Play(sound.Clips[sound.CurrentClipID]);
                // The coroutine runs on the manager instance, because a static method cannot start
                // one itself.
                _instance.StartCoroutine(_instance.SoundEnd(sound));
            }
            else
            {
                if (LocalizationManager.CurrentLocalization.Language == LocalizationLanguage.Russian)
                {
                    sound.IsPlayed = true;
                    sound.CurrentClipID = id;
                    sound.ScriptAudioSource.Play(sound.Clips[sound.CurrentClipID]);
                }
            }
        }

        private static void SoundStop(SceneSound sound)
        {
            sound.IsPlayed = false;
            sound.ScriptAudioSource.Stop();
        }

        private IEnumerator SoundEnd(SceneSound sound)
        {
            yield return new WaitForSeconds(sound.Clips[sound.CurrentClipID].length);
            sound.IsPlayed = false;
        }

        public static void SoundPlay(string name)
        {
            SceneSound sound = FindSoundByName(name);
            // Replays whatever clip index the sound last used.
            SoundPlay(sound, sound.CurrentClipID);
        }

        public static void SoundPlayWithID(string name, int ID)
        {
            SceneSound sound = FindSoundByName(name);
            SoundPlay(sound, ID);
        }

        public static void SoundPlayRandom(string name)
        {
            SceneSound sound = FindSoundByName(name);
            // The integer Range excludes its upper bound, so with 4 clips the index is 0 to 3.
            SoundPlay(sound, UnityEngine.Random.Range(0, sound.Clips.Count));
        }

        public static void SoundPlayNext(string name)
        {
            SceneSound sound = FindSoundByName(name);
            // With 3 clips and index 2, the index becomes 3, which equals Count, so it wraps to 0.
            sound.CurrentClipID++;
            if (sound.CurrentClipID >= sound.Clips.Count)
            {
                sound.CurrentClipID = 0;
            }
            SoundPlay(sound, sound.CurrentClipID);
        }

        public static void SoundStop(string name)
        {
            SceneSound sound = FindSoundByName(name);
            SoundStop(sound);
        }

        public static float GetCurrentClipLength(string name)
        {
            SceneSound sound = FindSoundByName(name);
            // AudioClip.length is in seconds, and it is read from the clip at the sound's current
            // index.
            return sound.Clips[sound.CurrentClipID].length;
        }

        public static bool IsPlayed(string name)
        {
            SceneSound sound = FindSoundByName(name);
            return sound.IsPlayed;
        }
    }
}
