/*
 * Adds an AudioSource at runtime and configures it from a SceneSound. It plays clips and tracks
 * whether one is still sounding. For non-looping clips, a timed Invoke of SoundEnd clears that
 * flag after the clip's length. Looping clips stay marked as playing until Stop.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Sound
{
    public class SceneSoundAudioSource : MonoBehaviour
    {
        private AudioSource _source;
        [SerializeField]
        private bool _isPlaying;

        public void Init(SceneSound sound)
        {
            _source = gameObject.AddComponent<AudioSource>();
            _source.playOnAwake = sound.PlayOnAwake;
            // Clips must be non-empty and CurrentClipID must be a valid index, or this line
            // throws.
            _source.clip = sound.Clips[sound.CurrentClipID];
            _source.volume = sound.Volume;
            _source.loop = sound.Loop;

            if (sound.PlayOnAwake)
                Play(sound.Clips[sound.CurrentClipID]);
        }

        public void Play(AudioClip clip)
        {
            // Asking for the clip that is already playing does nothing. A different clip, or a
            // finished one, restarts playback.
            if (_source.clip == clip)
            {
                if (!_isPlaying)
                {
                    _isPlaying = true;
                    SoundStart(clip);
                }
            }
            else
            {
                _isPlaying = true;
                SoundStart(clip);
            }
        }

        private void SoundStart(AudioClip clip)
        {
            // Cancelling first stops an earlier clip's pending timer from clearing the flag during
            // the new clip.
            CancelInvoke("SoundEnd");
            _source.clip = clip;
            _source.Play();
            _isPlaying = true;

            if (!_source.loop)
            {
                Invoke("SoundEnd", _source.clip.length);
            }
        }

        private void SoundEnd()
        {
            _isPlaying = false;
        }

        public void Stop()
        {
            _source.Stop();
            _isPlaying = false;
        }
    }
}
