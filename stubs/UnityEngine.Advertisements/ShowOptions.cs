// Stands in for Unity Ads' ShowOptions: where the result of an ad goes.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }
}
