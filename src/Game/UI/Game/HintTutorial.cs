/*
 * Runs a paged tutorial overlay, made of a veil, an arrow and per-page texts, and only on the
 * level whose id equals tutorialLevelId. On any other level every child is hidden. Each
 * ControlReturningAfterMove call with a hint offered moves to the next page. After the last page
 * the tutorial turns inactive and the completed menu is shown. HintPanel reads IsActive to keep
 * its attention arrow away while the tutorial runs.
 */
using Lanravex.Animation;
using Lanravex.Data.Core;
using Lanravex.Extensions;
using Lanravex.Levels.Core;
using Lanravex.UI.Core;
using Game.Levels;
using Game.UI.HintTutorialCompleted;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Game
{
    public class HintTutorial : MonoBehaviour
    {
        public LevelId tutorialLevelId;
        public GameObject veil;
        public GameObjects[] textsPerPage;
        public GameObject arrow;
        public Menus menus;

        private int currentPage;
        private bool active;

        public void LevelStarted (Level level)
        {
            // Recomputed on every level start, so leaving the tutorial level part-way through
            // switches the tutorial off.
            active = level.id.Equals(tutorialLevelId);
            if (active)
            {
                SetActivePage(0);
            }
            else
            {
                foreach (Transform child in transform)
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

        private void SetActivePage (int page)
        {
            currentPage = page;
            veil.SetActive(true);
            arrow.SetActive(true);

            // Every page's texts are toggled, so only the chosen page's texts remain visible.
            for (int pageIndex = 0; pageIndex < textsPerPage.Length; pageIndex++)
            {
                for (int textIndex = 0; textIndex < textsPerPage[pageIndex].values.Length; textIndex++)
                {
                    textsPerPage[pageIndex].values[textIndex].SetActive(pageIndex == page);
                }
            }

            // The veil is reset to fully transparent before its animation restarts, so each page
            // begins from the same look.
            veil.GetComponent<Image>().color = Color.clear;
            veil.GetComponent<LoopableAnimation>().Restart();
            foreach (LoopableAnimation loopAnimation in arrow.GetComponents<LoopableAnimation>())
            {
                loopAnimation.Restart();
            }
            arrow.ScaleToZero();
        }

        public bool IsActive() { return active; }

        public void HintClicked ()
        {
            // Hiding the veil makes InForeground return false, but active stays as it is, so a
            // later move can still advance the page.
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
        }

        public void ControlReturningAfterMove (bool shouldOfferHint)
        {
            if (active && shouldOfferHint)
            {
                // With three pages, qualifying calls move from page 0 to 1, then 1 to 2, and the
                // next one ends the tutorial.
                if (currentPage < textsPerPage.Length - 1)
                {
                    SetActivePage(currentPage + 1);
                }
                else
                {
                    active = false;
                    menus.Transition<HintTutorialCompletedMenu>();
                }
            }
        }

        public bool InForeground()
        {
            // activeInHierarchy is false if the veil or any parent is inactive.
            return veil.activeInHierarchy;
        }
    }
}
