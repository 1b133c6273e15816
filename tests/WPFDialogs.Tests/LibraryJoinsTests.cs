/*
 * Checks, by reading the library's source files and its built assembly, that links the compiler
 * does not verify still hold: component addresses in code resolve to compiled BAML resources,
 * hand-kept Connect methods match the generated ones, windows defining DialogButton_clicked name
 * it in their markup, and markup DialogResult values name EDialogResult members. Every test finds
 * the source through LibrarySource; SourceFiles skips build output, and only the Connect test
 * reads generated code from obj.
 */
using System.Resources;
using System.Text.RegularExpressions;
using WPF_Dialogs;
using Xunit;

namespace WPFDialogs.Tests;

/// <summary>
/// WPF windows cannot be created here, so these check the joins between the library's code,
/// its markup and the build that the compiler does not check.
/// </summary>
public class LibraryJoinsTests
{
    static readonly string LibrarySource = FindLibrarySource();

    static string FindLibrarySource()
    {
        // Walks up from the test output directory; the nearest ancestor holding 003_WPFDialogs/src
        // wins, and reaching the root throws.
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string candidate = Path.Combine(dir.FullName, "003_WPFDialogs", "src");
            if (Directory.Exists(candidate))
                return candidate;
        }
        throw new DirectoryNotFoundException("003_WPFDialogs/src not found above " + AppContext.BaseDirectory);
    }

    /// <summary>
    /// Paths with an obj or bin segment are dropped, so generated .g.cs files and build copies are
    /// not scanned as source.
    /// </summary>
    static IEnumerable<string> SourceFiles(string pattern) =>
        Directory.GetFiles(LibrarySource, pattern, SearchOption.AllDirectories)
            .Where(f => !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar)
                     && !f.Contains(Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar));

    [Fact]
    public void EveryComponentAddressHasItsBamlInTheBuiltLibrary()
    {
        var keys = new HashSet<string>();
        using (var stream = typeof(EDialogResult).Assembly.GetManifestResourceStream("WPF Dialogs.g.resources"))
        using (var reader = new ResourceReader(stream!))
            foreach (System.Collections.DictionaryEntry entry in reader)
                keys.Add((string)entry.Key);

        // Each address is lowercased and given .baml to match the resource keys, e.g. "/WPF
        // Dialogs;component/Custom%20Controls/DialogButton.xaml" becomes
        // "custom%20controls/dialogbutton.baml".
        var addresses = SourceFiles("*.cs")
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), "\"/WPF Dialogs;component/([^\"]+)\\.xaml\""))
            .Select(m => m.Groups[1].Value.ToLowerInvariant() + ".baml")
            .ToList();

        // Ensures the pattern found at least this known address; otherwise an empty list would
        // pass Assert.All.
        Assert.Contains("custom%20controls/dialogbutton.baml", addresses);
        Assert.All(addresses, address => Assert.Contains(address, keys));
    }

    [Theory]
    [InlineData("Dialogs", "FolderBrowseDialog")]
    [InlineData("Custom_Controls", "DialogButton")]
    public void HandHeldConnectEqualsTheGeneratedOne(string folder, string page)
    {
        string handHeld = File.ReadAllText(Path.Combine(LibrarySource, folder, page + ".xaml.cs"));
        // Takes the most recently written generated file, since several build folders may each
        // hold one; First throws if none exists.
        string generated = Directory.GetFiles(Path.Combine(LibrarySource, "obj"), page + ".g.cs", SearchOption.AllDirectories)
            .OrderByDescending(File.GetLastWriteTimeUtc)
            .Select(File.ReadAllText)
            .First();

        Assert.Equal(Normalized(ConnectOf(generated)), Normalized(ConnectOf(handHeld)));
    }

    static string ConnectOf(string code)
    {
        // Scans from the first brace after the Connect signature and counts braces until depth
        // returns to zero, so the result runs through Connect's closing brace.
        int start = code.IndexOf("IComponentConnector.Connect(", StringComparison.Ordinal);
        Assert.True(start >= 0, "no Connect");
        int depth = 0;
        for (int i = code.IndexOf('{', start); i < code.Length; i++)
        {
            if (code[i] == '{') depth++;
            else if (code[i] == '}' && --depth == 0)
                return code.Substring(start, i + 1 - start);
        }
        throw new InvalidDataException("Connect has no end");
    }

    /// <summary>
    /// Trims lines, drops #line directives and line comments, then removes all whitespace, so only
    /// formatting or comments may differ.
    /// </summary>
    static string Normalized(string code) =>
        string.Concat(code.Split('\n')
            .Select(line => line.Trim())
            .Where(line => !line.StartsWith("#line"))
            .Select(line => Regex.Replace(line, "//.*$", ""))
            .Select(line => Regex.Replace(line, @"\s+", "")));

    [Fact]
    public void EveryWindowThatDefinesDialogButtonClickedAttachesIt()
    {
        var windows = SourceFiles("*.xaml.cs")
            .Where(f => File.ReadAllText(f).Contains("void DialogButton_clicked("))
            .ToList();

        Assert.NotEmpty(windows);
        // Stripping ".cs" turns the code-behind path into its .xaml path, whose markup must
        // contain the quoted handler name.
        Assert.All(windows, f => Assert.Contains("\"DialogButton_clicked\"", File.ReadAllText(f[..^".cs".Length])));
    }

    [Fact]
    public void EveryDialogResultInTheMarkupNamesAMember()
    {
        var values = SourceFiles("*.xaml")
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), "DialogResult=\"([^\"]*)\""))
            .Select(m => m.Groups[1].Value)
            .ToList();

        Assert.NotEmpty(values);
        // Names are matched ignoring case, so "ok" counts as OK.
        Assert.All(values, value => Assert.Contains(value, Enum.GetNames<EDialogResult>(), StringComparer.OrdinalIgnoreCase));
    }
}
