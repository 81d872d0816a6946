/*
 * Checks the off-screen indicators. First, in the built test scene, a character's arrow shows only
 * once the player is moved away from it, and the arrow then sits at a screen point turned toward
 * the character. The Arrow helper then builds a fresh one-character world for each of six
 * indicator types. Tests use it to check where each type clamps its arrow on screen, and whether
 * each type reacts to the npcStage of the character's DialogueTrig.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IndicatorTests : World
{
    /// <summary>
    /// The stub's default Graphic colour, used here as the baseline for an arrow that has not been
    /// recoloured.
    /// </summary>
    static readonly Color White = new Color(1, 1, 1, 1);

    [Fact]
    public void AFarCharacterGetsAnArrowAtItsScreenPointTurnedTowardIt()
    {
        Engine.Start(Scenes.Build, 1);
        Image arrow = Scenes.Character.statusImage;
        Run(1);
        // With the player where the built scene puts it, the arrow stays hidden after a frame.
        Assert.False(arrow.enabled);
        Scenes.Player.transform.position = new Vector3(10, 0, 0);
        Run(1);
        Assert.True(arrow.enabled);
        Assert.Equal(new Vector3(420, 540, 0), arrow.transform.position);
        Quaternion towardLeft = Quaternion.AngleAxis(90, Vector3.forward);
        // Only z and w are compared, to five places, since a turn about Vector3.forward leaves x
        // and y at zero.
        Assert.Equal(towardLeft.z, arrow.transform.rotation.z, 5);
        Assert.Equal(towardLeft.w, arrow.transform.rotation.w, 5);
    }

    /// <summary>A character at that point with the indicator kind, the player and camera at the origin.</summary>
    static Image Arrow(Type kind, Vector3 character)
    {
        Image arrow = null;
        Scene(() =>
        {
            var npc = new GameObject("Character");
            npc.transform.position = character;
            npc.AddComponent<DialogueTrig>();
            // AddComponent is generic, so a type known only at run time is added by closing the
            // generic method over it through reflection.
            var indicator = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(kind).Invoke(npc, null);
            arrow = Scenes.Add<Image>("Arrow");
            Engine.SetSerialized(indicator, "mainCamera", Scenes.Add<Camera>("Camera"));
            // A bare GameObject at the origin with no movement script, so only the character's
            // position moves the arrow.
            Engine.SetSerialized(indicator, "player", new GameObject("Player"));
            Engine.SetSerialized(indicator, "statusImg", arrow);
        });
        // One frame lets the indicator place the arrow before it is read.
        Run(1);
        return arrow;
    }

    /// <summary>
    /// Each Arrow call is a fresh world. The data shows that types 3 and 5 stop the arrow at x 854
    /// on the right, and types 4 and 6 stop it at x 960 on the left. All six share the vertical
    /// limits of 106 and 974.
    /// </summary>
    [Theory]
    [InlineData(typeof(OffScreenIndicator), 106, 1814)]
    [InlineData(typeof(OffScreenIndicator2), 106, 1814)]
    [InlineData(typeof(OffScreenIndicator3), 106, 854)]
    [InlineData(typeof(OffScreenIndicator5), 106, 854)]
    [InlineData(typeof(OffScreenIndicator4), 960, 1814)]
    [InlineData(typeof(OffScreenIndicator6), 960, 1814)]
    public void TheArrowIsClampedToItsPartOfTheScreen(Type kind, float left, float right)
    {
        Assert.Equal(left, Arrow(kind, new Vector3(-40, 0, 0)).transform.position.x);
        Assert.Equal(right, Arrow(kind, new Vector3(40, 0, 0)).transform.position.x);
        Assert.Equal(106, Arrow(kind, new Vector3(0, -40, 0)).transform.position.y);
        Assert.Equal(974, Arrow(kind, new Vector3(0, 40, 0)).transform.position.y);
    }

    [Theory]
    [InlineData(typeof(OffScreenIndicator), true)]
    [InlineData(typeof(OffScreenIndicator3), true)]
    [InlineData(typeof(OffScreenIndicator4), true)]
    [InlineData(typeof(OffScreenIndicator2), false)]
    [InlineData(typeof(OffScreenIndicator5), false)]
    [InlineData(typeof(OffScreenIndicator6), false)]
    public void OnlyTheKindsWithDialogueTrigTurnMagentaOnceAtStageFourAndHideAtStageSix(Type kind, bool followsStage)
    {
        Image arrow = Arrow(kind, new Vector3(-40, 0, 0));
        var character = UnityEngine.Object.FindObjectOfType<DialogueTrig>();
        character.npcStage = 4;
        Run(1);
        Assert.Equal(followsStage ? new Color(1, 0, 1, 1) : White, arrow.color);
        // Setting the colour back to white and running a frame shows that the magenta is set only
        // once, not every frame while the stage stays 4.
        arrow.color = White;
        Run(1);
        Assert.Equal(White, arrow.color);
        character.npcStage = 6;
        Run(1);
        // At stage 6 the kinds that follow the stage hide the arrow, and the others leave it
        // shown.
        Assert.Equal(!followsStage, arrow.enabled);
    }
}
