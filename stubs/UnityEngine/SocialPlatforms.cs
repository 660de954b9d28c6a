using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
    public interface IAchievement { }
}
