/*
 * Static class holding one private IBurstlyAPI reference.
 */
using System;
using Object=UnityEngine.Object;
using Zenmetor.Burstly.Internal;

namespace Zenmetor.Burstly.Internal.API
{
    public static class BurstlyAPI
    {
        private static IBurstlyAPI api;
    }
}
