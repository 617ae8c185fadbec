using System;
using System.Collections.Concurrent;

namespace Ixdavan.Infra
{
    /// <summary>
    /// Hands out one shared instance of each tweak repository.
    /// </summary>
    public static class Tweaks
    {
        private static readonly ConcurrentDictionary<Type, object> s_repositories = new ConcurrentDictionary<Type, object>();

        public static T Get<T>() where T : new()
        {
            return (T)s_repositories.GetOrAdd(typeof(T), type => new T());
        }
    }
}
