/*
 * Styles each level-select button from its state: completed, unlocked, unlockable or locked.
 * Background colours come from inspector values, and for completed buttons from the level's theme
 * colour. Pressed colours are lerped toward pressedBackgroundColor. The current level gets an edge
 * colour through the button's decoration. A state outside these four leaves the button untouched.
 */
using Lanravex.Levels.Core;
using Lanravex.Levels.Selector;
using Game.Assets;
using Game.Coins;
using Game.Levels;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Main
{
    public class GameLevelButtonCustomizer : LevelButtonCustomizer
    {
        public ThemeSelector themeSelector;
        public Expenditure expenditure;
        public Color completedBackgroundColorMultiplier;
        public Color unlockedBackgroundColor;
        public Color unlockedEdgeColorMultiplier;
        public Color lockedBackgroundColor;
        public Color lockedTextColor;
        public Color unlockableBackgroundColor;
        public Color currentEdgeColor;
        public Color pressedBackgroundColor;
        /// <summary>
        /// Lerp factor: 0 keeps the background colour as it is, and 1 gives pressedBackgroundColor
        /// exactly.
        /// </summary>
        public float pressedBackgroundColorIntensity;

        public override void Customize (LevelButton levelButton, LevelId currentLevelId)
        {
            LevelId levelId = levelButton.GetLevelId();
            LevelState state = levelButton.GetState();
            Theme theme = themeSelector.SelectTheme(levelId);
            bool isCurrent = levelId.Equals(currentLevelId);

            if (state == LevelState.COMPLETED)
            {
                CustomizeCompleted(levelButton, theme, isCurrent);
            }
            else if (state == LevelState.UNLOCKED)
            {
                CustomizeUnlocked(levelButton, theme, isCurrent);
            }
            else if (state == LevelState.UNLOCKABLE)
            {
                CustomizeUnlockable(levelButton);
            }
            else if (state == LevelState.LOCKED)
            {
                CustomizeLocked(levelButton);
            }
        }

        private void CustomizeCompleted (LevelButton lb, Theme theme, bool isCurrentLevel)
        {
            // Color multiplication is per channel. For example, theme (1, 0.5, 0.2, 1) times (0.5,
            // 0.5, 0.5, 1) gives (0.5, 0.25, 0.1, 1).
            Color background = theme.levelButtonColor * completedBackgroundColorMultiplier;
            Color pressedBackground = ToPressedColor(background);
            SetBackgroundColors(lb, background, pressedBackground);
            SetText(lb);
            // A completed button gets an edge only when it is the current level; otherwise the
            // decoration is not touched here.
            if (isCurrentLevel)
            {
                SetEdgeColor(lb, currentEdgeColor);
            }
        }

        private void CustomizeUnlocked (LevelButton lb, Theme theme, bool isCurrentLevel)
        {
            SetBackgroundColors(lb, unlockedBackgroundColor, ToPressedColor(unlockedBackgroundColor));
            SetText(lb);
            // An unlocked button always gets an edge: currentEdgeColor when current, otherwise the
            // theme colour times the multiplier.
            Color edgeColor = isCurrentLevel ? currentEdgeColor : theme.levelButtonColor * unlockedEdgeColorMultiplier;
            SetEdgeColor(lb, edgeColor);
        }

        private void CustomizeUnlockable (LevelButton lb)
        {
            // Unlockable buttons get no text and no edge here. The shared Expenditure is handed to
            // the button's CoinAction.
            SetBackgroundColors(lb, unlockableBackgroundColor, ToPressedColor(unlockableBackgroundColor));
            lb.GetComponent<CoinAction>().expenditure = expenditure;
        }

        private void CustomizeLocked (LevelButton lb)
        {
            // The pressed colour equals the normal colour, so a locked button shows no change when
            // pressed.
            SetBackgroundColors(lb, lockedBackgroundColor, lockedBackgroundColor);
            SetText(lb);
            lb.GetComponentInChildren<Text>().color = lockedTextColor;
        }

        private Color ToPressedColor (Color backgroundColor)
        {
            // An intensity of 0.3 moves each channel 30% of the way toward the pressed colour.
            return Color.Lerp(backgroundColor, pressedBackgroundColor, pressedBackgroundColorIntensity);
        }

        private void SetBackgroundColors (LevelButton lb, Color normalColor, Color pressedColor)
        {
            var button = lb.GetComponent<Button>();
            // Highlighted and disabled use the normal colour, so only pressing changes the look. A
            // multiplier of 1 leaves the colours unscaled.
            button.colors = new ColorBlock
            {
                normalColor = normalColor,
                highlightedColor = normalColor,
                pressedColor = pressedColor,
                disabledColor = normalColor,
                colorMultiplier = 1
            };
        }

        private void SetText (LevelButton lb)
        {
            // Shows the level's levelNo as the label.
            lb.GetComponentInChildren<Text>().text = lb.GetLevelId().levelNo.ToString();
        }

        private void SetEdgeColor (LevelButton lb, Color color)
        {
            lb.decoration.enabled = true;
            lb.decoration.color = color;
        }
    }
}
