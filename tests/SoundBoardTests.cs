/*
 * Tests feed key lines to Program.Main through a redirected console and read back the clip names
 * it prints, one per line. They check the order within rounds, that the order is shared per board
 * key, and that nothing plays without a match.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// One class, since the tests share standard output; each uses board keys of its own, since the order is static.
public class SoundBoardTests
{
    static string[] run(string input, params string[] args){
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Program.Main(args);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void playsEveryClipOnceARoundWithoutRepeatingTheLast(){
        foreach (var clips in new[]{ "a", "a,b", "a,b,c,d,e" }){
            var names = clips.Split(',');
            // With "a,b", 60 lines of fx print 60 names, chunked into 30 rounds of two; the
            // "other" effect is never played.
            var rounds = run(string.Concat(Enumerable.Repeat("fx\n", 30 * names.Length)), "rounds" + names.Length, "other=z", "fx=" + clips).Chunk(names.Length).ToArray();
            Assert.Equal(30, rounds.Length);
            Assert.Equal(names, rounds[0]);
            for (int i = 1; i < rounds.Length; i++){
                Assert.Equal(names, rounds[i].OrderBy(name => name));
                // Only checked above two clips, where a fresh shuffle can avoid the last name.
                if (names.Length > 2){ Assert.NotEqual(rounds[i - 1].Last(), rounds[i][0]); }
            }
        }
    }

    [Fact]
    public void sharesOneOrderPerBoardKey(){
        Assert.Equal(new[]{ "a" }, run("drum\n", "shared", "drum=a,b,c"));
        // The same board key "shared" carries on the earlier order, so b follows a; the new key
        // "other" starts again at a.
        Assert.Equal(new[]{ "b" }, run("drum\n", "shared", "drum=a,b,c"));
        Assert.Equal(new[]{ "a" }, run("drum\n", "other", "drum=a,b,c"));
    }

    [Fact]
    public void playsNothingForAnUnknownKeyOrNoClips(){
        // "fx=" yields no clips, since empty entries are dropped.
        Assert.Empty(run("none\nfx\n", "quiet", "fx="));
    }
}
