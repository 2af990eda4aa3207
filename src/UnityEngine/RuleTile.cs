using System;
using UnityEngine.Tilemaps;

namespace UnityEngine
{
    /// <summary>
    /// Typed version of <c>RuleTile</c>.
    /// </summary>
    /// <typeparam name="T">Type of neighbor tiles to check for in rules.</typeparam>
    public class RuleTile< T> : RuleTile
    {
        /// <summary>
        /// Sealed, so subclasses cannot change the neighbor type away from T.
        /// </summary>
        public sealed override Type m_NeighborType => typeof(T);
    }

    /// <summary>
    /// Same as the typed RuleTile, but for isometric and hexagonal grids.
    /// </summary>
    public class IsometricRuleTile<T> : IsometricRuleTile
    {
        public sealed override Type m_NeighborType => typeof(T);
    }

    public class HexagonalRuleTile<T> : HexagonalRuleTile
    {
        public sealed override Type m_NeighborType => typeof(T);
    }

    /// <summary>
    /// An RuleTile for Isometric Grids.
    /// </summary>
    [Serializable]
    [CreateAssetMenu(fileName = "New Isometric Rule Tile", menuName = "Tiles/Isometric Rule Tile")]
    public class IsometricRuleTile : RuleTile
    {
    }
}
