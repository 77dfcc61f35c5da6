/*
 * Reports that the object should be displayed only while progress says the Facebook page has not
 * been visited yet.
 */
using Lanravex.Animation;
using Lanravex.Progress;

namespace Lanravex.Externals
{

    public class DestroyIfFacebookPageVisited : DestroyConditionally
    {
        public AbstractProgress progress;

        protected override bool ShouldBeDisplayed()
        {
            return !progress.HasVisitedFacebookPage();
        }
    }

}
