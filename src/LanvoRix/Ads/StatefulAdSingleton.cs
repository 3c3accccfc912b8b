/*
 * Base for ad singletons that keep their state under their concrete type name with a Forever
 * lifecycle. CycleNext rotates through an id array by an index kept in the inherited value store.
 * Save passes that lifecycle to Storage.
 */
using IXBERO.Storage;
using UnityEngine;

namespace LanvoRix.Ads
{
    public class StatefulAdSingleton<T> : StatefulSingleton<T>  where T : StatefulAdSingleton<T>, new()
    {
#region /// << CONSTRUCTORS /////////////////////////////////////////////////////

        public StatefulAdSingleton()
        {

        }

#endregion

#region /// << RESTRICTED METHODS ///////////////////////////////////////////////

        protected override void OnNewGameState()
        {
            
        }

        protected override string GetStorageKey()
        {
            // The runtime subclass name gives each derived singleton its own key.
            return GetType().Name;
        }

        protected override StorageLifecycle GetLifecycle()
        {
            return StorageLifecycle.Forever;
        }
#endregion

#region /// << STATIC METHODS /////////////////////////////////////////////////////

        protected static string KeyForType(InterstitialType type)
        {
            // One index key per interstitial type, formed from the enum value's name.
            return string.Format("Index_{0}", type);
        }

        public Tid CycleNext<Tid>(string key, Tid[] ids) where Tid : class
        {
            if (ids.Length == 0)
            {
                return null;
            }
            else
            {
                int index = (int)GetValue(key, -1);
                // A missing index reads as -1, and a stored one can exceed a shorter array; both
                // restart at a random id.
                if (index < 0 || index >= ids.Length)
                {
                    index = Random.Range(0, ids.Length);
                }

                else
                {
                    // Example: with three ids and a stored index of 2, the next index is 0.
                    index = (index + 1) % ids.Length;
                }

                SetValue(key, index);
                return ids[index];
            }
        }
#endregion

#region /// << USER METHODS ///////////////////////////////////////////////

        public void Save(bool background=false)
        {
            Storage.SaveLifecycle(GetLifecycle(), background);
        }

#endregion
    }
}
