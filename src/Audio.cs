using System.Linq;
using Microsoft.Xna.Framework.Audio;
using System.IO;
using Microsoft.Xna.Framework.Content;

namespace RPG
{
    /// <summary>
    /// Global Audio class. Taken from MKXP sound playback model:
    /// collects some duplicates of sound managment fucntions.
    /// Name needs to stay like this in order to imitate the mkxp.
    /// </summary>
    public static class Audio
    {

        #region BGM
        /// <summary>
        /// This forwards to BGM.fade, so it also drops the remembered last BGM.
        /// </summary>
        public static void bgm_fade(int time)
        {
            BGM.fade(time);
        }
        #endregion
    }
    /// <summary>
    /// Audio package from mkxp consists of a single file with a set of methods for
    /// sound playback.
    /// /////////////////////////////////////////////////////////////////////////////////////
    /// This class in particular represents a single instance of a music or sound file.
    ///  The MKXP engine contains a container for temporary audio playback object that
    /// gets created per file (not per playback). This has much to do with the resource
    /// handling models whicht are implimented in MKXP and RGSS.
    ///  In such environment media objects are generally loaded only once, and the 
    /// Audio package is mostly invokes the media resource per volume and pitch information.
    //////////////////////////////////////////////////////////////////////////////////////
    /// File format related notes:
    /// @name is the .wav filename without files extentions, unless the file has an
    /// unusual extention
    /// 
    /// effects are not patricularly supported per .wav or filename extention, rather on a 
    /// player by player basis (at playback call time, such as in RPG.Audio class)
    /// 
    /// Completly empty audio file, yeah, might as well be used as a ghost file, or just
    /// simply will initiate some debug error. name is not set, most likely will break
    /// the game.
    /// </summary>
    public class AudioFile
    {
        /// <summary>
        /// Every play, stop, fade and pause call goes through this static, so it must be assigned
        /// before any audio object is used.
        /// </summary>
        public static SoundManager Sound;

        public string name;
        public int volume;
        public int pitch;

        public AudioFile()
        {
            // The defaults are volume 100 and pitch 100.
            this.initialize("", 100, 100);
        }

        public AudioFile(string name, int volume)
        {
            this.initialize(name, volume, 100);
        }

        /// <summary>
        /// Reads name, volume and pitch in the order binary_write produces, without going through
        /// initialize.
        /// </summary>
        public AudioFile(System.IO.BinaryReader br)
        {
            this.name  = br.ReadString();
            this.volume= br.ReadInt32();
            this.pitch = br.ReadInt32();
        }

        public void initialize(string name, int volume, int pitch)
        {
            this.name = name;
            this.volume = volume;
            this.pitch = pitch;
        }

        public virtual void play()
        {
            // Does nothing if name is empty
            if (this.name != "")
            {
                // The path is the folder plus the bare name, so the name "Cursor" gives
                // "Audio/SE/Cursor". The base class treats every file as a sound effect.
                Sound.play_SE("Audio/SE/" + this.name, this.volume, this.pitch);
            }
        }

        public virtual void stop()
        {
            Sound.stop_SE("Audio/SE/" + this.name);
        }

        public void binary_write(BinaryWriter bw)
        {
            bw.Write(this.name);
            bw.Write(this.volume);
            bw.Write(this.pitch);
        }

        /// <summary>
        /// Writes an empty audio file datafile (name, volume, pitch)
        /// </summary>
        /// <param name="bw"></param>
        public static void WriteEmpty(BinaryWriter bw)
        {
            // This record reads back as an empty name with volume 0 and pitch 0, not the 100/100
            // defaults of the parameterless constructor.
            bw.Write("");
            bw.Write(0);
            bw.Write(0);
        }
    }


    /// <summary>
    /// ME - Music Effect
    /// </summary>
    public class ME : AudioFile
    {
        /// <summary>
        /// This runs the base parameterless constructor, so a new ME starts with an empty name,
        /// volume 100 and pitch 100.
        /// </summary>
        public ME()
        {
        }

        public ME(System.IO.BinaryReader br)
            : base(br)
        {
        }

        public override void play()
        {
            // For an ME, an empty name stops the current ME instead of doing nothing, unlike SE.
            if (this.name == "")
            {
                AudioFile.Sound.stop_ME();
                return;
            }
            AudioFile.Sound.play_ME("Audio/ME/" + this.name, this.volume, this.pitch);
        }

        public override void stop()
        {
            AudioFile.Sound.stop_ME("Audio/ME/" + this.name);
        }
        /// <summary>
        /// Fades ME over X milliseconds
        /// </summary>
        /// <param name="time"></param>
        public static void fade(int time)
        {
            AudioFile.Sound.fade_ME(time);
        }
    }
    /// <summary>
    /// SE - Sound Effect
    /// </summary>
    public class SE : AudioFile
    {
        public SE()
        {
            this.initialize("", 100, 100);
        }

        public SE(System.IO.BinaryReader br)
            : base(br)
        {
        }

        public override void play()
        {
            if (this.name != "")
            {
                AudioFile.Sound.play_SE("Audio/SE/" + this.name, this.volume, this.pitch);
            }
        }

        public override void stop()
        {
            AudioFile.Sound.stop_SE("Audio/SE/" + this.name);
        }
    }
    /// <summary>
    /// BGM - Background music
    /// </summary>
    public class BGM : AudioFile
    {
        /// <summary>
        /// Reads a BGM from binary data
        /// </summary>
        /// <param name="br"></param>
        public BGM(System.IO.BinaryReader br) : base(br)
        {
        }

        public BGM()
        {
        }

        /// <summary>
        /// BGMs are compared by name only. Playing a BGM with the same name but a different volume
        /// or pitch leaves the current track untouched.
        /// </summary>
        public override void play()
        {
            // if song is empty, clear memory of last BGM song played, and stop playback
            if (this.name == "")
            {
                AudioFile.Sound.stop_BGM();
                // Clearing the remembered track makes the next non-empty BGM play even if it has
                // the same name as before.
                AudioFile.Sound.LastBGM = null;
                return;
            }

            // play this song only if the is no last recorded bgm, or last bgm name does
            // not match current bgm.
            if (AudioFile.Sound.LastBGM == null || AudioFile.Sound.LastBGM.name != this.name)
            {
                AudioFile.Sound.play_BGM("Audio/BGM/" + this.name, this.volume, this.pitch);
                // This stores a reference to this object, so later edits to its fields are seen
                // through LastBGM.
                AudioFile.Sound.LastBGM = this;
            }
        }

        public override void stop()
        {
            AudioFile.Sound.stop_BGM("Audio/BGM/" + this.name);
            // Clearing after stopping lets a later play of the same name start again instead of
            // being skipped.
            AudioFile.Sound.ClearLastBGM();
        }

        /// <summary>
        /// Starts fade playback for BGM track (fades to 0 volume
        /// and then performs stop) over given time in miliseconds.
        /// Used by eventscript, though is not usually invoked by AudioFile 
        /// objects.
        /// </summary>
        /// <param name="time"></param>
        public static void fade(int time)
        {
            AudioFile.Sound.bgm_fade(time);
            // The remembered BGM is cleared when the fade starts, not when it ends. Playing the
            // same name during a fade restarts it.
            AudioFile.Sound.ClearLastBGM();
        }

        /// <summary>
        /// Pauses all BGMs
        /// </summary>
        public static void Pause()
        {
            AudioFile.Sound.bgm_pause();
        }

        /// <summary>
        /// Unpauses all BGMs
        /// </summary>
        public static void Unpause()
        {
            AudioFile.Sound.bgm_unpause();
        }

    }

    /// <summary>
    /// Backgroud sound effect class
    /// </summary>
    public class BGS : AudioFile
    {
        public BGS()
        {
        }

        public BGS(System.IO.BinaryReader br)
            : base(br)
        {
        }

        public override void play()
        {
            // Stop playback if name is empty and clear the last played track.
            if (this.name == "")
            {
                AudioFile.Sound.stop_BGS();
                AudioFile.Sound.ClearLastBGS();
                return;
            }
            // Unlike BGM, there is no same-name check here, so every call restarts the BGS.
            AudioFile.Sound.play_BGS("Audio/BGS/" + this.name, this.volume, this.pitch);
            AudioFile.Sound.LastBGS = this;
        }

        public override void stop()
        {
            // This stops the BGS without passing a name, so it ends whatever BGS is playing, even
            // if it is not this one.
            AudioFile.Sound.stop_BGS();
            AudioFile.Sound.ClearLastBGS();
        }

        /// <summary>
        /// Starts fade playback for BGS track (decreases volume over x milliseconds) and
        /// performs stop on the BGS track object
        /// </summary>
        /// <param name="time"></param>
        public static void fade(int time)
        {
            AudioFile.Sound.bgs_fade(time);
            AudioFile.Sound.ClearLastBGS();
        }

        /// <summary>
        /// Pauses all BGSes
        /// </summary>
        public static void Pause()
        {
            AudioFile.Sound.bgs_pause();
        }

        /// <summary>
        /// Unpauses all BGSes
        /// </summary>
        public static void Unpause()
        {
            AudioFile.Sound.bgs_unpause();
        }

    }
}
