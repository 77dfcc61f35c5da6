/*
 * Game-screen HUD that connects level flow, input, hints and moves. It forwards move counts to
 * MovesLeft and hint state to HintPanel and HintTutorial. Restart stays disabled from LevelStarted
 * until control first returns after a move. Hints granted by tutorial, video or coins all go
 * through pointers.AddHint and then update the hint panel.
 */
using Game.Constants;
using Game.Levels;
using Lanravex.Assets.Texts.Components;
using Game.Audio;
using Game.Guidance;
using Game.Persistence;
using Game.Slots;
using Game.Undos;
using Lanravex.UI.State;
using UnityEngine;
using UnityEngine.UI;
using Game.Tracking;
using Lanravex.UI.Core;
using Lanravex.Ads.Rewarded;
using Game.UI.Main;
using Lanravex.Data.Events;

namespace Game.UI.Game
{
    public class GameMenu : Menu
    {
        public LevelManager levelManager;
        public InputManager inputManager;
        public UndoManager undoManager;
        public Pointers pointers;
        public MovesLeft movesLeft;
        public HintPanel hintPanel;
        public LocalizedTemplateText currentLevel;
        public HintTutorial hintTutorial;
        public DisableableButton restartButton;
        public DisableableButton undoButton;
        public GameFx fx;
        public RewardedVideo rewardedVideo;
        public Progress progress;
        public GameAnalytics analytics;

        public override void TransitionInDone()
        {
            // Input is reset to idle each time this screen finishes appearing, so a swipe left
            // over from before the transition is dropped.
            inputManager.SetIdle();
        }

        public void LevelStarted(Level level)
        {
            hintPanel.LevelStarted(level);
            currentLevel.Populate(level.id.levelNo);
            hintTutorial.LevelStarted(level);
            // A fresh level offers no restart until ControlReturningAfterMove enables it after the
            // first move.
            SetRestartEnabled(false);
        }

        public void SetRestartEnabled(bool enabled)
        {
            restartButton.SetEnabled(enabled);
        }

        public void SetUndoEnabled(bool enabled)
        {
            undoButton.SetEnabled(enabled);
        }

        public int GetMovesLeft()
        {
            return movesLeft.GetMovesLeft();
        }

        public bool AnyMovesLeft()
        {
            return movesLeft.AnyMovesLeft();
        }

        public void SetMovesLeft(int levelMoves)
        {
            movesLeft.SetValue(levelMoves);
        }

        public void IncrementMovesLeft()
        {
            movesLeft.Increment();
        }

        public void DecrementMovesLeft()
        {
            movesLeft.Decrement();
        }
        
        public void ControlReturningAfterMove(bool shouldOfferHint)
        {
            SetRestartEnabled(true);
            hintTutorial.ControlReturningAfterMove(shouldOfferHint);
        }

        public void RefreshHintPanel(bool shouldOfferHint, int movesPerformed)
        {
           hintPanel.Refresh(shouldOfferHint, movesPerformed);
        }

        public void UndoTriggered()
        {
            undoManager.Undo();
        }

        public void HintClicked()
        {
            // While the tutorial runs, the hint is granted at once, with no coins or video;
            // otherwise the hint panel decides what to offer.
            if (hintTutorial.IsActive())
            {
                hintTutorial.HintClicked();
                pointers.AddHint();
                hintPanel.TutorialHintAdded();
                fx.Play(fx.hint);
            }
            else
            {
                hintPanel.HintClicked();
            }
        }

        public void VideoHintClicked()
        {
            if (progress.HasRemaining(progress.videoHints))
            {
                // The hint is granted only through the callback, after the rewarded video has run.
                rewardedVideo.Display(VideoHintTriggered);
            }
            else
            {
                // With no video hints left, the regeneration timer is highlighted to show when the
                // next one will be available.
                hintPanel.HighlightVideoHintTimer();
            }
        }

        private void VideoHintTriggered()
        {
            // One video hint is consumed before the hint is added and the event is reported.
            progress.Consume(progress.videoHints);
            pointers.AddHint();
            hintPanel.HintAdded();
            fx.Play(fx.hint);
            analytics.VideoHint(levelManager.currentLevelId);
        }

        public void CoinHintTriggered()
        {
            // Unlike the other hint paths, no hint sound is played here.
            pointers.AddHint();
            hintPanel.HintAdded();
            analytics.CoinHint(levelManager.currentLevelId);
        }

        public void RestartClicked()
        {
            levelManager.Restart();
        }

        public void MainMenuClicked()
        {
            menus.Get<MainMenu>().RefreshForCurrentLevel();
            menus.Transition<MainMenu>();
        }

        public bool IsHintTutorialActive()
        {
            return hintTutorial.IsActive();
        }

        public override void BackButtonPressed()
        {
            // Back is ignored while a swipe or move is under way (any state but IDLE) or while the
            // hint tutorial is in the foreground.
            if (inputManager.GetState() == InputManager.State.IDLE && !hintTutorial.InForeground())
            {
                base.BackButtonPressed();
            }
        }
    }
}
