/*
 * Gives each xUnit test a first start: a static constructor records the game's writable value-type
 * static fields once, and each test's constructor makes a fresh temporary folder current, writes
 * those values back and loads scene 0. Helpers drive the game through Program.act, read scene
 * objects and the encrypted coin balance, or run the program as a separate process in that folder.
 * Tests run one at a time because the current directory and these statics are shared by the whole
 * process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew in a folder of its own: the static fields as on a first start,
/// scene 0 loaded as the example builds it.
/// </summary>
public abstract class game : IDisposable
{
    static readonly List<(FieldInfo field, object value)> first_start;

    /// <summary>
    /// Reading a static field runs its type's initializer, so the reads happen inside an empty
    /// throwaway folder: any file those initializers look for is absent, as on a first start.
    /// </summary>
    static game()
    {
        string empty = Directory.CreateTempSubdirectory().FullName;
        Directory.SetCurrentDirectory(empty);
        // Only value-type fields that are neither readonly nor const are kept; reference-typed
        // statics are not restored by this class.
        IEnumerable<FieldInfo> statics = typeof(control_scene).Assembly.GetTypes().Where(type => !type.ContainsGenericParameters)
            .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(field => field.FieldType.IsValueType && !field.IsInitOnly && !field.IsLiteral);
        first_start = statics.Select(field => (field, field.GetValue(null))).ToList();
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(empty);
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// The folder becomes current before the statics are reset and scene 0 is built, so whatever
    /// the scene saves or loads lands in this test's folder.
    /// </summary>
    protected game()
    {
        Directory.SetCurrentDirectory(folder);
        foreach ((FieldInfo field, object value) in first_start)
        {
            field.SetValue(null, value);
        }
        scene_host.build_scene = Program.build;
        scene_host.load(0);
    }

    public void Dispose()
    {
        // Step out first so the folder being deleted is not the current directory.
        Directory.SetCurrentDirectory(Path.GetTempPath());
        Directory.Delete(folder, true);
    }

    protected static void play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.act(line);
        }
    }

    // From the menu into the round, with the first deer started
    protected static void round()
    {
        play("click main_to_start", "wait 4");
    }

    // The player's blood runs out with this round's earnings
    protected static void game_over(int earned)
    {
        control_scene.now_money = earned;
        control_scene.hum_blood = 0;
        play("wait 1");
    }

    protected static GameObject find(string name)
    {
        return scene_host.find(name);
    }

    protected static T get<T>(string name)
    {
        return find(name).GetComponent<T>();
    }

    protected static string text(string name)
    {
        return get<Text>(name).text;
    }

    protected static bool flag(string name, string animator_flag)
    {
        return get<Animator>(name).flags.GetValueOrDefault(animator_flag);
    }

    protected static void save_coins(int coins)
    {
        // Stores the encrypted form of the ObscuredInt; saved_coins decrypts it back, so
        // save_coins(250) then saved_coins() gives 250.
        ES2.Save(((ObscuredInt)coins).GetEncrypted(), "savefile.sv?tag=money");
    }

    protected static int saved_coins()
    {
        ObscuredInt coins = 0;
        coins.SetEncrypted(ES2.Load<int>("savefile.sv?tag=money"));
        return coins;
    }

    // A whole run of the start, in this test's folder, as a player types it
    protected static string[] run_start(params string[] lines)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        };
        using (Process started = Process.Start(start))
        {
            // Closing input after the last line gives the program its end of input; standard error
            // is drained in the background so a full error pipe cannot stall the child while
            // standard output is read to its end.
            started.StandardInput.Write(string.Join("\n", lines) + "\n");
            started.StandardInput.Close();
            started.BeginErrorReadLine();
            string output = started.StandardOutput.ReadToEnd();
            started.WaitForExit();
            return output.Split('\n');
        }
    }
}
