/*
 * Animated coin counter driven by a small state machine run from Update. The simple states each
 * play one leg: slide in, count, or slide out. AnimateIfCoinsChanged chains all three legs in
 * order. The shown count lags behind Progress: coins holds the last value animated to, and a
 * change is detected by comparing it with progress.GetCoins. Each leg uses its own ProgressTimer
 * and curve, and all three timers are restarted together when a new animation begins.
 */
using Game.Audio;
using Game.Persistence;
using Lanravex.Data.Core;
using Lanravex.Data.Curves;
using Lanravex.Extensions;
using Lanravex.Timers;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Common
{
    public class CoinInventory : MonoBehaviour
    {
        public Progress progress;
        public GameFx fx;
        public Text amountText;
        public ProgressCurve inCurve;
        public ProgressCurve countCurve;
        public ProgressCurve outCurve;
        /// <summary>
        /// Vertical range for the slides: from is the off-screen start of a slide in, and to is the
        /// target of a slide out.
        /// </summary>
        public Span ySpan;
        
        private RectTransform rectTransform;
        private StatePositions inPositions;
        private StatePositions outPositions;
        private ProgressTimer inTimer;
        private ProgressTimer countTimer;
        private ProgressTimer outTimer;
        /// <summary>
        /// Value the counter is animating towards; previousCoins is the value the count leg starts
        /// from.
        /// </summary>
        private int coins;
        private int previousCoins;
        private State state;

        private void Awake()
        {
            coins = progress.GetCoins();
            amountText.text = coins.ToString();

            rectTransform = GetComponent<RectTransform>();
            inTimer = inCurve.CreateTimer();
            outTimer = outCurve.CreateTimer();
            countTimer = countCurve.CreateTimer();
            state = State.INACTIVE;
        }

        public void StartAnimatingIn()
        {
            amountText.text = coins.ToString();
            // Slides from the current position to ySpan.from, so the counter must be at its
            // resting place when this is called.
            inPositions = new StatePositions(rectTransform.anchoredPosition.WithY(ySpan.from), rectTransform.anchoredPosition);
            RestartTimers();
            state = State.SIMPLE_IN;
        }

        public void StartAnimatingOut()
        {
            amountText.text = coins.ToString();
            outPositions = new StatePositions(rectTransform.anchoredPosition, rectTransform.anchoredPosition.WithY(ySpan.to));
            RestartTimers();
            state = State.SIMPLE_OUT;
        }

        public void CountIfCoinsChanged()
        {
            int actualCoins = progress.GetCoins();
            if (actualCoins != coins)
            {
                // Snaps to the ySpan.from height before counting, and the counter stays there
                // afterwards, since no slide follows.
                rectTransform.anchoredPosition = rectTransform.anchoredPosition.WithY(ySpan.from);
                // Shows the old total first; DoAnimateCount then counts up or down to the new one.
                amountText.text = coins.ToString();
                previousCoins = coins;
                coins = actualCoins;
                // The sound plays only for gains; losses count down silently.
                if (coins > previousCoins)
                {
                    fx.Play(fx.coinIncrease);
                }
                RestartTimers();
                state = State.SIMPLE_COUNT;
            }
        }

        public void AnimateIfCoinsChanged()
        {
            int actualCoins = progress.GetCoins();
            if (actualCoins != coins)
            {
                inPositions = new StatePositions(rectTransform.anchoredPosition.WithY(ySpan.from), rectTransform.anchoredPosition);
                // The out leg starts from ySpan.from, not from where the in leg ends, and finishes
                // at ySpan.to.
                outPositions = new StatePositions(rectTransform.anchoredPosition.WithY(ySpan.from), rectTransform.anchoredPosition.WithY(ySpan.to));
                amountText.text = coins.ToString();
                previousCoins = coins;
                coins = actualCoins;
                RestartTimers();
                state = State.SEQUENCE_IN;
            }
        }

        /// <summary>
        /// Advances only the current leg each frame; a finished leg sets the next state, so a
        /// sequence moves on one leg per transition.
        /// </summary>
        private void Update()
        {
            if (state == State.SIMPLE_IN)
            {
                if (DoAnimateIn())
                {
                    state = State.INACTIVE;
                }
            }
            else if (state == State.SIMPLE_COUNT)
            {
                if (DoAnimateCount())
                {
                    state = State.INACTIVE;
                }
            }
            else if (state == State.SIMPLE_OUT)
            {
                if (DoAnimateOut())
                {
                    state = State.INACTIVE;
                }
            }
            else if (state == State.SEQUENCE_IN)
            {
                if (DoAnimateIn())
                {
                    // The coin sound plays when counting begins, and only if the total grew.
                    if (coins > previousCoins)
                    {
                        fx.Play(fx.coinIncrease);
                    }
                    state = State.SEQUENCE_COUNT;
                }
            }
            else if (state == State.SEQUENCE_COUNT)
            {
                if (DoAnimateCount())
                {
                    state = State.SEQUENCE_OUT;
                }
            }
            else if (state == State.SEQUENCE_OUT && DoAnimateOut())
            {
                state = State.INACTIVE;
            }
        }

        private bool DoAnimateIn()
        {
            inTimer.Update(Time.deltaTime);
            // LerpUnclamped lets a curve that overshoots progress 1 carry the counter past its
            // target.
            rectTransform.anchoredPosition = Vector2.LerpUnclamped(inPositions.inactive, inPositions.active, inTimer.GetProgress());
            return inTimer.IsDone();
        }

        private bool DoAnimateOut()
        {
            outTimer.Update(Time.deltaTime);
            rectTransform.anchoredPosition = Vector2.LerpUnclamped(outPositions.active, outPositions.inactive, outTimer.GetProgress());
            return outTimer.IsDone();
        }

        private bool DoAnimateCount()
        {
            countTimer.Update(Time.deltaTime);
            // Example: counting from 40 to 50 at progress 0.5 gives 45; Convert.ToInt32 rounds
            // halves to the even integer, so 44.5 shows as 44.
            float value = Mathf.LerpUnclamped(previousCoins, coins, countTimer.GetProgress());
            amountText.text = System.Convert.ToInt32(value).ToString();
            return countTimer.IsDone();
        }

        private void RestartTimers()
        {
            // All timers restart together, so each leg of a sequence begins at progress zero.
            inTimer.Restart();
            countTimer.Restart();
            outTimer.Restart();
        }

        private enum State
        {
            INACTIVE, SIMPLE_IN, SIMPLE_COUNT, SIMPLE_OUT, SEQUENCE_IN, SEQUENCE_COUNT, SEQUENCE_OUT
        }
    }
}
