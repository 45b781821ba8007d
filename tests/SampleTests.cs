/*
 * Tests of the audio manager and the two TextMesh Pro samples: the dropdown and the validators.
 */
using TMPro;
using Xunit;

public class SampleTests : Play
{
    [Fact]
    public void TheAudioManagerGivesEachSoundItsOwnSourceAndPlaysByName()
    {
        // The first frame gives each sound its own source with that entry's settings: the first
        // loops and the second is fully 3D.
        Run("1");
        Sound[] sounds = Get<AudioMananger>("AudioManager").sounds;
        Assert.NotSame(sounds[0].source, sounds[1].source);
        Assert.True(sounds[0].source.loop);
        Assert.Equal(1, sounds[1].source.spatialBlend);
        // Playing by name prints only the named sound, and Ambience is not played by this call.
        Run("sound Scream");
        Assert.Equal(1, Printed("AudioManager plays Scream"));
        Assert.Equal(0, Printed("AudioManager plays Ambience"));
    }

    [Fact]
    public void TheDropdownButtonWritesBothValuesOrAnError()
    {
        TextMeshProUGUI text = Get<TextMeshProUGUI>("DropdownText");
        // A value of -1 means nothing is selected, which gives the error text instead of both
        // values.
        Run("dropdown 2 1");
        Assert.Equal("Selected values:\n2 - 1", text.text);
        Run("dropdown 2 -1");
        Assert.Equal("Error: Please make a selection", text.text);
    }

    [Fact]
    public void TheDigitFieldKeepsDigitsOnly()
    {
        // Letters and the minus sign are dropped, leaving 123.
        Run("digits a1b2-3");
        Assert.Equal(1, Printed("123"));
    }

    [Fact]
    public void ThePhoneFieldTypesTenDigitsIntoTheUsShape()
    {
        // Non-digits are dropped and only the first ten digits fill the shape, so the trailing 890
        // is ignored.
        Run("phone 555x1234567890");
        Assert.Equal(1, Printed("(555) 123-4567"));
        // Typing '1' with the caret after "(555" adds ") 1" and moves the caret from 4 to 7.
        string text = "(555";
        int caret = 4;
        Assert.Equal('1', new TMP_PhoneNumberValidator().Validate(ref text, ref caret, '1'));
        Assert.Equal("(555) 1", text);
        Assert.Equal(7, caret);
    }
}
