/*
 * Plays the laboratory effect: every bubble group flows, and the bubble particles and the fire
 * particle system play. Start computes one lockout shared by all groups, equal to the longest
 * group run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.LaboratoryRoom
{
    public class BubbleController : RoomItem_scene
    {
        [SerializeField] private ParticleSystem _fire;
        
        private float _bubbleLifetime;

        [SerializeField] private List<Bubble> _bubbles = new List<Bubble>();
        [SerializeField] private List<ParticleSystem> _bubblesParticles = new List<ParticleSystem>();

        private void Start()
        {
            foreach (var bubble in _bubbles)
            {
                // Same formula as Bubble's run length, count·delay + move: 4 bubbles, 0.3 delay
                // and 2 move give 3.2.
                var time = bubble.BubbleObjects.Count*bubble.DelayTime + bubble.MoveTime;

                if (_bubbleLifetime < time)
                {
                    _bubbleLifetime = time;
                }
            }
        }

        /// <summary>
        /// Each group is locked for the longest group time, so a short group also waits that long;
        /// particles and fire still play on every tap, even while the groups ignore it.
        /// </summary>
        protected override void StartAnim()
        {
            foreach (var bubble in _bubbles)
            {
                bubble.FlowBubble();
                bubble.StopIsShow(_bubbleLifetime);
            }

            foreach (var particle in _bubblesParticles)
            {
                particle.Play();                
            }

            _fire.Play();
        }
    }
}
