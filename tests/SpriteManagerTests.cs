/*
 * Checks SpriteManager lookups by sprite name, both from a prefab loaded through L4_Asset and from
 * a fresh component that loads a sprite path itself.
 */
using UnityEngine;
using Xunit;

public class SpriteManagerTests
{
    [Fact]
    public void GetSpriteFindsByNameAndLogsAnUnknownOne()
    {
        Play.Boot();
        var manager = L4_Asset.LoadPrefab("Other_1Sprite_SpriteManager").GetComponent<SpriteManager>();
        Assert.Equal("ButtonOFF", manager.GetSprite("ButtonOFF").name);
        string logged = null;
        // The handler is hooked before the failing lookup so that the error log it writes is
        // captured.
        Application.logMessageReceived += (message, stack, type) => { if (type == LogType.Error) logged = message; };
        Assert.Null(manager.GetSprite("NoSuchSprite"));
        Assert.Contains("NoSuchSprite", logged);
    }

    [Fact]
    public void SetSpriteLoadsTheSpritesOfAResourcesPath()
    {
        Play.Boot();
        var manager = new GameObject("Sprites").AddComponent<SpriteManager>();
        // Loading this path is expected to make the sprite findable by its file name without the
        // extension.
        manager.SetSprite("Assets/Resources/Sprites/Airi_Body.png");
        Assert.Equal("Airi_Body", manager.GetSprite("Airi_Body").name);
    }
}
