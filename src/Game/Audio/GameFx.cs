/*
 * Extends Fx with five inspector-assigned clips: character selection, all levels completed, coin
 * increase, hint, button.
 */
using Lanravex.Audio;
using UnityEngine;

namespace Game.Audio
{
    public class GameFx : Fx
    {
        public AudioClip characterSelected;
        public AudioClip allLevelsCompleted;
        public AudioClip coinIncrease;
        public AudioClip hint;
        public AudioClip button;
    }
}
