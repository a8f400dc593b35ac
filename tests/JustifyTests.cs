/*
 * Runs the built program as a separate process in a fresh temporary folder holding input files t1
 * to t3, then compares the output files j1 to j3 byte for byte. NewFolder gives each test its own
 * folder so no earlier output can satisfy an assertion, and Expected builds the exact bytes each
 * output must have.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

public class JustifyTests
{
    /// <summary>
    /// UTF-8 byte order mark; every expected output begins with it, even one with no text.
    /// </summary>
    static readonly byte[] Bom = { 0xEF, 0xBB, 0xBF };

    // Starts the built program as a user does, with the folder as its current folder.
    static void RunIn(string folder)
    {
        var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder };
        // The program is taken from the test's own output folder, so it must be built and copied
        // there.
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Program.dll"));
        using var process = Process.Start(start)!;
        // No timeout is set, so a program that hangs also hangs the test.
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
    }

    static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// No line separator follows the last line.
    /// </summary>
    static byte[] Expected(params string[] lines) =>
        [.. Bom, .. Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, lines))];

    [Fact]
    public void JustifiesTheThreeTexts()
    {
        string folder = NewFolder();
        File.WriteAllText(Path.Combine(folder, "t1.txt"),
            "Litwo! Ojczyzno moja! ty jestes jak zdrowie.\tIle cie trzeba cenic, ten tylko sie dowie,\r\n" +
            "Kto cie stracil.   Dzis pieknosc twa w calej ozdobie\nWidze i opisuje, bo tesknie po tobie.");
        File.WriteAllText(Path.Combine(folder, "t2.txt"),
            "Panno Swieta, co jasnej\tbronisz Czestochowy\r\ni w Ostrej  swiecisz Bramie! " +
            "Ty, co grod zamkowy Nowogrodzki ochraniasz z jego wiernym ludem!");
        File.WriteAllText(Path.Combine(folder, "t3.txt"),
            "Tak nas powrocisz cudem na Ojczyzny lono. Tymczasem przenos moja dusze uteskniona " +
            "do tych pagorkow lesnych, do tych lak zielonych, szeroko nad blekitnym Niemnem rozciagnionych.");

        RunIn(folder);

        // Tabs, line breaks and runs of spaces in the input act as single gaps. Every line but the
        // last gets its extra spaces in the leftmost gaps, as in the second line's three doubled
        // gaps.
        Assert.Equal(Expected(
            "Litwo! Ojczyzno moja! ty jestes jak zdrowie. Ile cie trzeba cenic, ten",
            "tylko  sie  dowie,  Kto cie stracil. Dzis pieknosc twa w calej ozdobie",
            "Widze i opisuje, bo tesknie po tobie."),
            File.ReadAllBytes(Path.Combine(folder, "j1.txt")));
        Assert.Equal(Expected(
            "Panno  Swieta,  co  jasnej  bronisz  Czestochowy  i  w Ostrej swiecisz",
            "Bramie!  Ty,  co  grod  zamkowy  Nowogrodzki ochraniasz z jego wiernym",
            "ludem!"),
            File.ReadAllBytes(Path.Combine(folder, "j2.txt")));
        Assert.Equal(Expected(
            "Tak  nas  powrocisz  cudem  na  Ojczyzny  lono.  Tymczasem  przenos  moja  dusze",
            "uteskniona  do  tych  pagorkow  lesnych,  do  tych  lak  zielonych,  szeroko nad",
            "blekitnym Niemnem rozciagnionych."),
            File.ReadAllBytes(Path.Combine(folder, "j3.txt")));
    }

    [Fact]
    public void TooLongWordGivesEmptyFileAndUnreadableInputLeavesOutputAlone()
    {
        string folder = NewFolder();
        // The middle word is 70 characters long.
        File.WriteAllText(Path.Combine(folder, "t2.txt"), "Ala " + new string('x', 70) + " ma kota");
        // t3 is never written, so this earlier j3 must survive the run untouched.
        File.WriteAllText(Path.Combine(folder, "j3.txt"), "earlier result");

        RunIn(folder);

        // The over-long word yields a file holding only the byte order mark.
        Assert.Equal(Bom, File.ReadAllBytes(Path.Combine(folder, "j2.txt")));
        Assert.Equal("earlier result", File.ReadAllText(Path.Combine(folder, "j3.txt")));
    }
}
