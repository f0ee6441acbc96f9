using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Momo;
using Xunit;

/// <summary>
/// The rules the jobs rest on: the language plug-ins (job 12) and the capture rectangle.
/// </summary>
public class RuleTests
{
    [Fact]
    public void Languages_LoadedFromPluginsInLangFolder_NamedByFile_TitlesPrefixed()
    {
        TextManager ru = new TextManager("Русский");
        Assert.Equal(new[] { "English", "Русский" }, ru.getLangList());
        Assert.Equal(new[] { "ru", "Русский" }, ru.getLang());
        Assert.Equal("Войти", ru.TEXT("signin"));
        Assert.Equal("Momo - Проблема сети", ru.TEXT("noinettitle"));
        Assert.Equal("Momo - Network problems", new TextManager("English").TEXT("upload_ex_title"));
    }

    [Fact]
    public void Languages_UnknownNameGivesFirst_UnknownKeyGivesEmptyText()
    {
        TextManager first = new TextManager("Klingon");
        Assert.Equal(new[] { "en", "English" }, first.getLang());
        Assert.Equal("", first.TEXT("no such key"));
    }

    [Fact]
    public void Languages_WithoutLangFolder_BuiltInEnglish()
    {
        string folder = Environment.CurrentDirectory, empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        FieldInfo inited = typeof(TextManager).GetField("_inited", BindingFlags.NonPublic | BindingFlags.Static);
        Directory.CreateDirectory(empty);
        try
        {
            Environment.CurrentDirectory = empty;
            inited.SetValue(null, false);
            TextManager builtIn = new TextManager("Русский");
            Assert.Equal(new[] { "English" }, builtIn.getLangList());
            Assert.Equal("Sign in", builtIn.TEXT("signin"));
        }
        finally
        {
            Environment.CurrentDirectory = folder;
            inited.SetValue(null, false);
        }
    }

    [Fact]
    public void Capture_CornersInAnyOrder_GiveTheRectangleBetweenThem()
    {
        Rectangle between = new Rectangle(100, 150, 200, 150);
        Assert.Equal(between, new Capture(100, 300, 150, 300).Area);
        Assert.Equal(between, new Capture(300, 100, 300, 150).Area);
        Assert.Equal(between, new Capture(100, 300, 300, 150).Area);
    }
}
