/*
 * Checks that each generic rule tile stores its type argument as m_NeighborType; parallel runs are
 * off assembly-wide, so tests share the static Engine state one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTileTests
{
    [Fact]
    public void TypedRuleTilesGiveTheirNeighborType()
    {
        Assert.Equal(typeof(int), new RuleTile<int>().m_NeighborType);
        Assert.Equal(typeof(string), new IsometricRuleTile<string>().m_NeighborType);
        Assert.Equal(typeof(float), new HexagonalRuleTile<float>().m_NeighborType);
        Assert.IsAssignableFrom<RuleTile>(new IsometricRuleTile<int>());
    }
}
