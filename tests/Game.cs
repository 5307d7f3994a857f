using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts keep their state in statics (singletons, GlobalManager, the stand-ins), so each test
// plays a game of its own: Fresh runs the test's body again in a new load context, where those
// statics start anew, and Game boots the example's host there in a folder of its own.
public static class Fresh
{
    // True in the default context, after the test ran in a fresh one: the caller then returns.
    public static bool Elsewhere(object test, [System.Runtime.CompilerServices.CallerMemberName] string method = null)
    {
        if (AssemblyLoadContext.GetLoadContext(typeof(Fresh).Assembly) != AssemblyLoadContext.Default)
        {
            return false;
        }
        Type copy = new Context().LoadFromAssemblyPath(typeof(Fresh).Assembly.Location).GetType(test.GetType().FullName);
        try
        {
            copy.GetMethod(method).Invoke(Activator.CreateInstance(copy), null);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        return true;
    }

    class Context : AssemblyLoadContext
    {
        protected override Assembly Load(AssemblyName name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
            return name.Name.StartsWith("xunit") || !File.Exists(path) ? null : LoadFromAssemblyPath(path);
        }
    }
}

// A game booted by the example's host, keeping what it prints. By default the server is down:
// nothing listens on port 1 of this machine.
public sealed class Game : IDisposable
{
    public readonly Host host = new Host();
    public readonly string data = Directory.CreateTempSubdirectory("game").FullName;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter stdout = Console.Out, stderr = Console.Error;

    public Game(string server = "http://127.0.0.1:1")
    {
        Console.SetOut(output);
        Console.SetError(output);
        host.Boot(data, server);
    }

    // Runs the commands; gives what was printed since the last call, then the screen.
    public string Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            host.Step(command);
        }
        string printed = output + host.Screen();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
        Console.SetError(stderr);
    }

    // The example as the player starts it, in its own process, with the commands as its input.
    public static string Run(string data, string input, string lang = "en_US.UTF-8")
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        start.Environment["GAME_DATA"] = data;
        start.Environment["GAME_SERVER"] = "http://127.0.0.1:1";
        start.Environment["LANG"] = lang;
        start.Environment.Remove("LC_ALL");
        start.Environment.Remove("LC_MESSAGES");
        using (Process process = Process.Start(start))
        {
            process.ErrorDataReceived += (sender, e) => { };
            process.BeginErrorReadLine();
            process.StandardInput.Write(input);
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    // The ranking and order server stand-in on a free port of this machine; gives its address.
    public static string Server(out HttpListener listener)
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener = GameServer.Start(port);
        return "http://127.0.0.1:" + port;
    }
}
