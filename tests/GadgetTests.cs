/*
 * Checks that GadgetManager.GadgetOwned matches gadget type names exactly and case-sensitively
 * against the Hammer's gadget list in the loaded scene, and owns nothing once a new Hammer keeps
 * its list as created.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GadgetTests
{
    [Fact]
    public void OwnedIsAnExactMatchOfTheOwnedGadgetTypes()
    {
        Engine.LoadScene(() => new GameObject("Player", typeof(Hammer)).GetComponent<Hammer>().gadgets =
            new List<Gadget> { new Gadget { type = "Magnet" }, new Gadget { type = "RapidFire" } });
        Assert.True(GadgetManager.GadgetOwned("Magnet"));
        Assert.False(GadgetManager.GadgetOwned("magnet"));
        Assert.False(GadgetManager.GadgetOwned("Pigeon"));

        Engine.LoadScene(() => new GameObject("Player", typeof(Hammer)));
        Assert.False(GadgetManager.GadgetOwned("Magnet"));
    }
}
