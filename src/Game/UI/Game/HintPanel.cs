/*
 * Drives the in-level hint UI: the hint button, the hint choices and a pulsing attention arrow.
 * LevelStarted parses the level's solution and clears the per-attempt hint flag, so it must run
 * before Refresh, because ShowOrHideArrow reads the solution. After that, each Refresh shows or
 * hides the button, closes the choices and decides whether the arrow appears. HintAdded sets the
 * flag that lets the arrow appear even before two restarts. HintClicked and HintAdded remove the
 * arrow or hide the button without waiting for the next Refresh.
 */
using Lanravex.Animation;
using Lanravex.Extensions;
using Lanravex.UI.State;
using Game.Levels;
using Game.Solutions;
using UnityEngine;

namespace Game.UI.Game
{
    public class HintPanel : MonoBehaviour
    {
        public TransitionButton hintButton;
        public HintChoices hintChoices;
        public GameObject attentionArrowPrefab;
        public LevelManager levelManager;
        public HintTutorial hintTutorial;
        private Solution solution;
        private bool hintTakenThisAttempt;
        private GameObject currentAttentionArrow;

        public void LevelStarted (Level level)
        {
            solution = SolutionFactory.Create(level.blueprint.metadata.solutionString);
            hintTakenThisAttempt = false;
        }

        public void Refresh (bool shouldOfferHint, int movesPerformed)
        {
            hintButton.SetVisibleAnimating(shouldOfferHint);
            hintChoices.Hide();
            ShowOrHideArrow(shouldOfferHint, movesPerformed);
        }

        private void ShowOrHideArrow (bool shouldOfferHint, int movesPerformed)
        {
            // All four checks must hold: a hint is offered; the level was restarted at least twice
            // or a hint was already taken; the player is more than one move short of the solution;
            // and the hint tutorial is not running. For example, with a five-move solution the
            // arrow can show only while movesPerformed is 0 to 3.
            bool showArrow = shouldOfferHint && (levelManager.levelRestarts >= 2 || hintTakenThisAttempt) &&
                             movesPerformed < solution.GetMoveCount() - 1 && !hintTutorial.IsActive();
            if (showArrow)
            {
                // An arrow already shown stays; a new one starts at zero scale.
                if (currentAttentionArrow == null)
                {
                    currentAttentionArrow = Instantiate(attentionArrowPrefab, transform);
                    currentAttentionArrow.ScaleToZero();
                }
            }
            else
            {
                RemoveAnyAttentionArrow();
            }
        }

        private void RemoveAnyAttentionArrow ()
        {
            if (currentAttentionArrow != null)
            {
                // The looping animations are switched off first so they stop moving the arrow
                // while RemoveAnimation plays it out.
                foreach (LoopableAnimation loopableAnimation in currentAttentionArrow.GetComponents<LoopableAnimation>())
                {
                    loopableAnimation.enabled = false;
                }
                currentAttentionArrow.GetComponent<RemoveAnimation>().Remove();
                // The reference is dropped at once, so a later Refresh creates a fresh arrow even
                // while the old one is still animating away.
                currentAttentionArrow = null;
            }
        }

        public void HintClicked ()
        {
            hintChoices.ToggleAnimating();
            RemoveAnyAttentionArrow();
        }

        public void HintAdded ()
        {
            hintButton.SetVisibleAnimating(false);
            hintChoices.Hide();
            // Only LevelStarted resets this flag, so it holds for the rest of the attempt.
            hintTakenThisAttempt = true;
        }

        public void TutorialHintAdded ()
        {
            hintButton.SetVisibleAnimating(false);
        }

        public void HighlightVideoHintTimer ()
        {
            hintChoices.HighlightVideoHintTimer();
        }
    }
}
