/*
 * Checks the module-load plumbing: the ModuleLoadExceptionHandlerException report text, its binary
 * round trip, and that the ModuleUninitializer handlers run on AppDomain unload. The report is
 * built from "\n"-separated lines with a section for each inner exception, even when that
 * exception is null.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CrtImplementationDetails;
using Xunit;

public class ModuleLoadTests
{
    [Fact]
    public void ReportNamesPrimaryAndNestedException()
    {
        var error = new ModuleLoadExceptionHandlerException("load failed", new InvalidOperationException("primary"), new ArgumentException("nested"));
        string report = error.ToString();

        // The report starts with a newline, and each inner exception is framed by Start and End
        // marker lines.
        Assert.StartsWith("\nCrtImplementationDetails.ModuleLoadExceptionHandlerException: load failed\n--- Start of primary exception ---\nSystem.InvalidOperationException: primary", report);
        Assert.Contains("--- Start of nested exception ---\nSystem.ArgumentException: nested", report);
        Assert.EndsWith("--- End of nested exception ---\n", report);
    }

    [Fact]
    public void ReportWithoutInnerExceptionsLeavesThemEmpty()
    {
        string report = new ModuleLoadExceptionHandlerException("load failed", null, null).ToString();
        // A null inner exception still produces its markers, with an empty line between them.
        Assert.Contains("--- Start of primary exception ---\n\n--- End of primary exception ---", report);
        Assert.Contains("--- Start of nested exception ---\n\n--- End of nested exception ---", report);
    }

    [Fact]
    public void SerializationKeepsNestedException()
    {
        var formatter = new BinaryFormatter();
        var stream = new MemoryStream();
        formatter.Serialize(stream, new ModuleLoadExceptionHandlerException("load failed", new Exception("primary"), new ArgumentException("nested")));
        stream.Position = 0;
        // BinaryFormatter round trip: NestedException must come back with its runtime type and
        // message, not just its text.
        var copy = (ModuleLoadExceptionHandlerException) formatter.Deserialize(stream);

        Assert.Equal("load failed", copy.Message);
        Assert.Equal("primary", copy.InnerException.Message);
        Assert.IsType<ArgumentException>(copy.NestedException);
        Assert.Equal("nested", copy.NestedException.Message);
    }

    [Fact]
    public void UninitializerRunsHandlersWhenTheDomainUnloads()
    {
        string marker = Path.GetTempFileName();
        // The file is deleted right away, so that its existence afterwards can only come from the
        // handler.
        File.Delete(marker);
        var domain = AppDomain.CreateDomain("module", null, AppDomain.CurrentDomain.SetupInformation);
        domain.SetData("marker", marker);
        // The callback is static and runs in the other domain, so the marker path is passed
        // through domain data rather than captured.
        domain.DoCallBack(AddHandlerInDomain);
        AppDomain.Unload(domain);

        Assert.True(File.Exists(marker));
        File.Delete(marker);
    }

    private static void AddHandlerInDomain()
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(
            (sender, e) => File.WriteAllText((string) AppDomain.CurrentDomain.GetData("marker"), "unloaded"));
    }
}
