/*
 * Drives the on-screen keyboard in scene 8 by clicking letter keys, and drives three other
 * keyboard scenes by sending keystrokes through Engine.Key. Each test then reads the three lines
 * satir0, satir1 and satir2 to check filling, wrapping, deleting and the upper-case toggle. In
 * these tests a line holds 16 characters, so the 17th character starts the next line.
 */
using UnityEngine;
using Xunit;

public class KlavyeTests : Game
{
    /// <summary>
    /// Clicks one object per character, so each letter must also be the name of a key object in the
    /// loaded scene.
    /// </summary>
    static void Type(string letters)
    {
        foreach (var c in letters) Click(c.ToString());
    }

    [Fact]
    public void OnScreenKeysWriteAndWrapIntoTheNextLine()
    {
        Load(8);
        Type("abcdefghijklmnop");
        Assert.Equal("abcdefghijklmnop", Text("satir0"));
        // satir0 already holds 16 letters, so "rs" goes to satir1 instead of lengthening satir0.
        Type("rs");
        Assert.Equal("abcdefghijklmnop", Text("satir0"));
        Assert.Equal("rs", Text("satir1"));
        Engine.Key("\n");
        Type("t");
        Assert.Equal("t", Text("satir2"));
        // Clearing also resets the current line, because the next letter, "u", lands on satir0 and
        // not on satir2.
        Click("temizleButton");
        Assert.Equal("", Text("satir2"));
        Type("u");
        Assert.Equal("u", Text("satir0"));
        Click("backButton");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void DeleteGoesBackALineWhenTheLineIsEmpty()
    {
        Load(8);
        Type("ab");
        Click("enterButton");
        Type("c");
        // Three presses leave only "a". One press removes "c", and the other two take the cursor
        // from the empty satir1 back to satir0 and remove "b".
        Click("silButton");
        Click("silButton");
        Click("silButton");
        Assert.Equal("a", Text("satir0"));
        Assert.Equal("", Text("satir1"));
    }

    [Fact]
    public void TheUpperCaseKeySwitchesKeysAndTyping()
    {
        Load(8);
        Click("buyukKucukHarfButton");
        Assert.Equal("Küçük", Text("buyukKucukHarfButton"));
        Assert.Equal("B", Text("b"));
        Type("b");
        Click("buyukKucukHarfButton");
        Type("b");
        Assert.Equal("Bb", Text("satir0"));
        Assert.Equal("Büyük", Text("buyukKucukHarfButton"));
        Assert.Equal("b", Text("b"));
    }

    /// <summary>
    /// Joins the lines with "|" so that empty lines still show up as separators, for example
    /// "abcdefghijklmnop|qr|".
    /// </summary>
    static string Lines => Text("satir0") + "|" + Text("satir1") + "|" + Text("satir2");

    /// <summary>
    /// The rows differ in how backspace behaves on an empty line. In AutoTextField, "\n\b\b"
    /// removes both "r" and "q". In the other two scenes a backspace after returns past the last
    /// line removes "p" from satir0.
    /// </summary>
    [Theory]
    [InlineData("KlavyeYazma", "abcdefghijklmnop|q|", "abcdefghijklmno|q|", "abcdefghijklmnox|qxxxxxxxxxxxxxxx|xxxxxxxxxxxxxxxx")]
    [InlineData("MeasureText", "abcdefghijklmnop|q|", "abcdefghijklmno|q|", "abcdefghijklmnox|qxxxxxxxxxxxxxxx|xxxxxxxxxxxxxxxx")]
    [InlineData("AutoTextField", "abcdefghijklmnop||", "abcdefghijklmnop||", "abcdefghijklmnop|xxxxxxxxxxxxxxxx|xxxxxxxxxxxxxxxx")]
    public void ComputerKeyboardFillsLinesWrapsAndDeletes(string scene, string afterDeletes, string afterReturnsPastTheLastLine, string afterTypingPastEveryLine)
    {
        Load(scene);
        Engine.Key("abcdefghijklmnopqr");
        Assert.Equal("abcdefghijklmnop|qr|", Lines);
        Engine.Key("\n\b\b");
        Assert.Equal(afterDeletes, Lines);
        Engine.Key("\n\n\b");
        Assert.Equal(afterReturnsPastTheLastLine, Lines);
        // With 16 characters in use and 32 places free, only 32 of the 40 x's fit. The other 8 are
        // not shown anywhere.
        Engine.Key(new string('x', 40));
        Assert.Equal(afterTypingPastEveryLine, Lines);
    }
}
