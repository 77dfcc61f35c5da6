/*
 * Reports that the object should be displayed only while progress says the game has not been
 * rated.
 */
using Lanravex.Animation;
using Lanravex.Progress;

namespace Lanravex.Externals
{

    public class DestroyIfGameRated : DestroyConditionally
    {
        public AbstractProgress progress;

        protected override bool ShouldBeDisplayed()
        {
            return !progress.HasRatedGame();
        }
    }

}
