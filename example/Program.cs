using System.Linq;
using System.Reflection;
using UnityEngine;

// Does the engine's part: builds the board from the command line, attaches its AudioSource,
// calls Start, then plays the key on each line of standard input.
public class Program
{
    public static void Main(string[] args){
        var board = new SoundBoard { boardKey = args[0] };
        board.effects = args.Skip(1).Select(arg => arg.Split('=')).Select(pair => new SoundBoard.Effect {
            key = pair[0],
            clips = pair[1].Split(',', System.StringSplitOptions.RemoveEmptyEntries).Select(name => new AudioClip { name = name }).ToArray()
        }).ToArray();
        board.AddComponent<AudioSource>();
        typeof(SoundBoard).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(board, null);
        string key;
        while ((key = System.Console.ReadLine()) != null){ board.play(key); }
    }
}
