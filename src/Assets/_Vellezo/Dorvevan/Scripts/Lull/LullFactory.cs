/*
 * Instantiates the lull prefab under the given parent and passes it the init data right away, so
 * the new instance is configured before MakeLull returns.
 */
using UnityEngine;

namespace Vellezo.Dorvevan.Lull
{
    public class LullFactory
    {
        private LullInitGateway lullPrefab;
        private Transform parent;

        public LullFactory(LullInitGateway lullPrefab, Transform parent)
        {
            this.lullPrefab = lullPrefab;
            this.parent = parent;
        }

        public void MakeLull(ILullInitData initData)
        {
            var lull = Object.Instantiate(lullPrefab, parent);
            lull.InitConfigurableData(initData);
        }
    }
}
