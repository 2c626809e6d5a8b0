/*
 * Tests the sound layer through one SoundManager. The constructor builds it over Content/ and
 * installs it as the static AudioFile.Sound, so SE, ME, BGM and BGS objects and the static fade
 * calls all reach it. Each test plays sounds through those objects or through the manager. It then
 * checks what the manager remembers in LastBGM and LastBGS, whether its fading flags have cleared,
 * what was printed to the console, or that its volumes are clamped. xUnit builds a new instance
 * for each test, so every test starts with a fresh manager.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG;
using Xunit;

namespace RPG.Tests
{
    // AudioFile.Sound is static: everything that plays through it runs in this one collection.
    [Collection("Audio")]
    public class AudioTests
    {
        /// <summary>
        /// The same manager that AudioFile.Sound points at, so assertions on it see what the static
        /// play and fade calls did.
        /// </summary>
        readonly SoundManager sound;

        public AudioTests()
        {
            sound = new SoundManager(new ContentManager(new GameServiceContainer(), "Content"));
            AudioFile.Sound = sound;
        }

        /// <summary>
        /// Runs play with the console redirected to a buffer and returns what it wrote. The finally
        /// puts the old writer back even when play throws, so later output still reaches the
        /// console.
        /// </summary>
        static string Printed(System.Action play)
        {
            TextWriter console = Console.Out;
            StringWriter printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                play();
            }
            finally
            {
                Console.SetOut(console);
            }
            return printed.ToString();
        }

        /// <summary>
        /// Counts 16 ms update calls until fading turns false. The cap of 100 ends the loop when a
        /// fade never finishes, so the test fails on the count instead of hanging.
        /// </summary>
        static int UpdatesUntilStopped(Func<bool> fading)
        {
            int calls = 0;
            while (fading() && calls < 100)
            {
                AudioFile.Sound.update(16f);
                calls++;
            }
            return calls;
        }

        [Fact]
        public void Each_system_sound_plays()
        {
            // Collects the manager's public parameterless methods whose names start with play_ and
            // calls each one. The expected count of 20 makes the test fail if that number changes.
            MethodInfo[] plays = typeof(SoundManager).GetMethods()
                .Where(m => m.Name.StartsWith("play_") && m.GetParameters().Length == 0).ToArray();
            Assert.Equal(20, plays.Length);
            foreach (MethodInfo play in plays)
                play.Invoke(sound, null);
        }

        [Fact]
        public void SE_and_ME_play_by_name_and_an_unknown_name_is_reported_once()
        {
            // Known names play without printing anything.
            Assert.Equal("", Printed(() =>
            {
                new SE { name = "Cursor" }.play();
                new ME { name = "Fanfare" }.play();
            }));

            foreach (AudioFile missing in new AudioFile[] { new SE { name = "Nowhere" }, new ME { name = "Nowhere" } })
            {
                // An unknown name is printed on its first play and not on the second, for SE and
                // ME alike.
                Assert.Contains("Nowhere", Printed(missing.play));
                Assert.Equal("", Printed(missing.play));
            }
        }

        [Fact]
        public void BGM_is_remembered_until_an_empty_name_or_stop()
        {
            BGM theme = new BGM { name = "Theme" };
            theme.play();
            Assert.Same(theme, sound.LastBGM);
            // Playing another BGM with the same name keeps the first object as LastBGM.
            new BGM { name = "Theme" }.play();
            Assert.Same(theme, sound.LastBGM);
            // A BGM with no name clears LastBGM, as stop does below.
            new BGM().play();
            Assert.Null(sound.LastBGM);

            theme.play();
            Assert.Same(theme, sound.LastBGM);
            theme.stop();
            Assert.Null(sound.LastBGM);
        }

        [Fact]
        public void BGS_is_remembered_until_an_empty_name_or_stop()
        {
            BGS rain = new BGS { name = "Rain" };
            rain.play();
            Assert.Same(rain, sound.LastBGS);
            new BGS { name = "Rain" }.play();
            Assert.Equal("Rain", sound.LastBGS.name);
            new BGS().play();
            Assert.Null(sound.LastBGS);

            rain.play();
            rain.stop();
            Assert.Null(sound.LastBGS);
        }

        [Fact]
        public void Fades_end_once_their_time_has_run_out()
        {
            // 100 ms at 16 ms an update: still fading after 6 updates, over after the 7th
            new BGM { name = "Theme" }.play();
            BGM.fade(100);
            // A fade forgets the current BGM at once, before any update has run.
            Assert.Null(sound.LastBGM);
            Assert.Equal(7, UpdatesUntilStopped(() => sound.BGMfading));

            new BGM { name = "Theme" }.play();
            // Audio.bgm_fade acts as BGM.fade does: the fade is underway and the BGM is already
            // forgotten.
            Audio.bgm_fade(100);
            Assert.True(sound.BGMfading);
            Assert.Null(sound.LastBGM);
            Assert.Equal(7, UpdatesUntilStopped(() => sound.BGMfading));

            new BGS { name = "Rain" }.play();
            BGS.fade(100);
            Assert.Null(sound.LastBGS);
            Assert.Equal(7, UpdatesUntilStopped(() => sound.BGSfading));

            new ME { name = "Fanfare" }.play();
            ME.fade(100);
            Assert.Equal(7, UpdatesUntilStopped(() => sound.MEfading));
        }

        [Fact]
        public void A_BGS_or_ME_played_during_a_fade_is_not_faded_with_the_one_before_it()
        {
            new BGS { name = "Rain" }.play();
            BGS.fade(100);
            // Playing again during a fade ends the fading for that channel, so the flag is false
            // right after the new play, for BGS and ME alike.
            new BGS { name = "Rain" }.play();
            Assert.False(sound.BGSfading);

            new ME { name = "Fanfare" }.play();
            ME.fade(100);
            new ME { name = "Fanfare" }.play();
            Assert.False(sound.MEfading);
        }

        [Fact]
        public void Playing_a_BGS_stops_the_one_before_it()
        {
            // A game's loop calls FrameworkDispatcher.Update each frame, which frees the voices of stopped
            // sounds; a BGS left looping keeps its voice, and after 256 of them playing throws.
            for (int i = 0; i < 300; i++)
            {
                FrameworkDispatcher.Update();
                // 300 passes go past the 256 voices the comment above names, so a BGS that is not
                // stopped makes this loop throw.
                sound.play_BGS("Audio/BGS/Rain", 80, 100);
                sound.update(16f);
            }
        }

        [Theory]
        [InlineData(50, 50)]
        [InlineData(0, 1)]
        [InlineData(101, 100)]
        public void Volumes_stay_within_1_to_100(int set, int kept)
        {
            // Both volumes are clamped to 1..100: 0 is raised to 1, 101 is lowered to 100 and 50
            // is kept.
            sound.MusicVolume = set;
            sound.SoundVolume = set;
            Assert.Equal(kept, sound.MusicVolume);
            Assert.Equal(kept, sound.SoundVolume);
        }
    }
}
