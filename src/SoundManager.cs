using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace RPG
{
    /// <summary>
    /// This class plays four channels: SE, ME, BGM and BGS. The fixed SEs load up front, and the
    /// rest load by content name on first use. Loaded effects are cached per channel, and names
    /// that failed to load are remembered so they are not tried again.
    /// </summary>
    public class SoundManager
    {
        #region Loaded sounds

        private SoundEffect cursor;
        private SoundEffect decision;
        private SoundEffect cancel;
        private SoundEffect use_item;
        private SoundEffect buzzer;
        private SoundEffect save;
        private SoundEffect load;
        private SoundEffect enemy_collapse;
        private SoundEffect actor_collapse;
        private SoundEffect enemy_att;
        private SoundEffect enemy_dmg;
        private SoundEffect actor_dmg;
        private SoundEffect miss;
        private SoundEffect evasion;
        private SoundEffect battle_start;
        private SoundEffect skill;
        private SoundEffect equip;
        private SoundEffect recovery;
        private SoundEffect escape;
        private SoundEffect shop;
        #endregion

        #region Fields
        /// <summary>
        /// Only one instance per channel is tracked, and each play replaces the reference. Earlier
        /// SE instances keep playing but can no longer be stopped or rescaled.
        /// </summary>
        private SoundEffectInstance SE;
        private SoundEffectInstance ME;
        private SoundEffectInstance BGM;
        private SoundEffectInstance BGS;
        public BGS LastBGS;
        public BGM LastBGM;
        public bool BGSfading;
        public bool BGMfading;
        public bool MEfading;
        private float _musicVolume = 1f;
        private float _soundVolume = 1f;
        private float BGSvolume;
        private float BGMvolume;
        private float MEvolume;
        private float BGStime;
        private float BGMtime;
        private float MEtime;
        private float BGSfadeoff;
        private float BGMfadeoff;
        private float MEfadeoff;
        private Dictionary<string, SoundEffect> SElist;
        private Dictionary<string, SoundEffect> MElist;
        private Dictionary<string, SoundEffect> BGMlist;
        private Dictionary<string, SoundEffect> BGSlist;
        /// <summary>
        /// These hold names that failed to load. List.Contains is a linear scan on every request.
        /// </summary>
        private List<string> NASElist;
        private List<string> NAMElist;
        private List<string> NABGMlist;
        private List<string> NABGSlist;
        private ContentManager Content;
        /// <summary>
        /// This is set when an ME mutes the BGM. update clears it and restores the BGM once the ME
        /// is gone or stopped.
        /// </summary>
        private bool meStoppingBGM;
        /// <summary>
        /// A stopped track is held here and stopped again on each update while it still reports
        /// Playing. It is released only after that.
        /// </summary>
        private SoundEffectInstance BGMtoSTOP;
        private SoundEffectInstance BGStoSTOP;
        #endregion

        public SoundManager(ContentManager Content)
        {
            this.Content = Content;
            this.SElist = new Dictionary<string, SoundEffect>();
            this.BGMlist = new Dictionary<string, SoundEffect>();
            this.BGSlist = new Dictionary<string, SoundEffect>();
            this.MElist = new Dictionary<string, SoundEffect>();
            this.NASElist = new List<string>();
            this.NABGMlist = new List<string>();
            this.NABGSlist = new List<string>();
            this.NAMElist = new List<string>();

            // A missing fixed asset is not caught here, so its ContentLoadException escapes the
            // constructor.
            this.cursor         = Content.Load<SoundEffect>("Audio\\SE\\Cursor");
            this.decision       = Content.Load<SoundEffect>("Audio\\SE\\Decision1");
            this.cancel         = Content.Load<SoundEffect>("Audio\\SE\\Cancel");
            this.buzzer         = Content.Load<SoundEffect>("Audio\\SE\\Buzzer1");
            this.use_item       = Content.Load<SoundEffect>("Audio\\SE\\Item1");
            this.save           = Content.Load<SoundEffect>("Audio\\SE\\Save");
            this.load           = Content.Load<SoundEffect>("Audio\\SE\\Load");
            this.enemy_collapse = Content.Load<SoundEffect>("Audio\\SE\\Collapse1");
            this.actor_collapse = Content.Load<SoundEffect>("Audio\\SE\\Collapse2");
            this.enemy_att      = Content.Load<SoundEffect>("Audio\\SE\\Attack2");
            this.actor_dmg      = Content.Load<SoundEffect>("Audio\\SE\\Damage2");
            this.enemy_dmg      = Content.Load<SoundEffect>("Audio\\SE\\Damage1");
            this.miss           = Content.Load<SoundEffect>("Audio\\SE\\Miss");
            this.evasion        = Content.Load<SoundEffect>("Audio\\SE\\Evasion");
            this.battle_start   = Content.Load<SoundEffect>("Audio\\SE\\Battle1");
            this.skill          = Content.Load<SoundEffect>("Audio\\SE\\Skill");
            this.equip          = Content.Load<SoundEffect>("Audio\\SE\\Equip");
            this.recovery       = Content.Load<SoundEffect>("Audio\\SE\\Recovery");
            this.escape         = Content.Load<SoundEffect>("Audio\\SE\\Run");
            this.shop           = Content.Load<SoundEffect>("Audio\\SE\\Shop");
        }
        /// <summary>
        /// Get's called once per frame to act upon the background music settings
        /// </summary>
        /// <param name="dt"></param>
        public void update(float dt)
        {
            // Each fade advances by a fixed 16 per call, whatever dt is. A fade of time 800
            // reaches silence after 50 calls. A fade time of 0 gives 16/0 = infinity, which Min
            // clamps to 1, so the sound goes silent on the first call.
            if (BGSfading)
            {
                if (this.BGS != null)
                {
                    BGStime += 16f;
                    this.BGS.Volume = MathHelper.Lerp(BGSvolume, 0f, Math.Min(BGStime / BGSfadeoff, 1f));
                    // The track is stopped and dropped only once the volume has actually reached
                    // 0.
                    if (this.BGS.Volume <= 0)
                    {
                        this.BGS.Stop();
                        BGSfading = false;
                        this.BGS = null;
                    }
                }
                else
                {
                    // With no instance there is nothing to fade, so the flag is simply cleared.
                    BGSfading = false;
                }
            }
            if (BGMfading)
            {
                if (this.BGM != null)
                {
                    BGMtime += 16f;
                    this.BGM.Volume = MathHelper.Lerp(BGMvolume, 0f, Math.Min(BGMtime / BGMfadeoff, 1f));
                    if (this.BGM.Volume <= 0)
                    {
                        this.BGM.Stop();
                        BGMfading = false;
                        this.BGM = null;
                    }
                }
                else
                {
                    BGMfading = false;
                }
            }
            if (MEfading)
            {
                if (this.ME != null)
                {
                    MEtime += 16f;
                    this.ME.Volume = MathHelper.Lerp(MEvolume, 0f, Math.Min(MEtime / MEfadeoff, 1f));
                    if (this.ME.Volume <= 0)
                    {
                        this.ME.Stop();
                        MEfading = false;
                        this.ME = null;
                    }
                }
                else
                {
                    MEfading = false;
                }
            }
            // Stop is re-issued each call until the held instance leaves Playing, and only then is
            // the reference dropped.
            if (BGMtoSTOP != null)
            {
                if (BGMtoSTOP.State == SoundState.Playing)
                {
                    BGMtoSTOP.Stop();
                }
                else
                {
                    BGMtoSTOP = null;
                }
            }
            if (BGStoSTOP != null)
            {
                if (BGStoSTOP.State == SoundState.Playing)
                {
                    BGStoSTOP.Stop();
                }
                else
                {
                    BGStoSTOP = null;
                }
            }

            // Handle BGM settings after missing SEs/MEs
            if (meStoppingBGM && (this.ME == null || this.ME.State == SoundState.Stopped))
            {
                // This brings the BGM back to the volume it was given in play_BGM, not the volume
                // it had just before the ME.
                if (this.BGM != null)
                {
                    this.BGM.Volume = BGMvolume;
                }
                meStoppingBGM = false;
            }
        }

        #region SEs
        /// <summary>
        /// Plays a cursor sound
        /// </summary>
        public void play_cursor()
        {
            // The fixed SEs play at the current soundVolume with no pitch shift and a centred pan.
            // They are fire-and-forget, so later volume changes do not reach them.
            this.cursor.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a decision sound
        /// </summary>
        public void play_decision()
        {
            this.decision.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a buzzer sound
        /// </summary>
        public void play_buzzer()
        {
            this.buzzer.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a cancel sound
        /// </summary>
        public void play_cancel()
        {
            this.cancel.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a use item sound
        /// </summary>
        public void play_use_item()
        {
            this.use_item.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a save sound
        /// </summary>
        public void play_save()
        {
            this.save.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a load sound
        /// </summary>
        public void play_load()
        {
            this.load.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an ActorCollapse sound
        /// </summary>
        public void play_actor_collapse()
        {
            this.actor_collapse.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an EnemyCollapse sound
        /// </summary>
        public void play_enemy_collapse()
        {
            this.enemy_collapse.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an Escape Sound
        /// </summary>
        public void play_escape()
        {
            this.escape.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an enemy attack sound
        /// </summary>
        public void play_enemy_attack()
        {
            this.enemy_att.Play(this.soundVolume, 0f, 0f);
        }

          /// <summary>
        /// Plays attack missed sound
        /// </summary>
        public void play_miss()
        {
            this.miss.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an enemy evades sound
        /// </summary>
        public void play_evasion()
        {
            this.evasion.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an actor took damage sound
        /// </summary>
        public void play_actor_damage()
        {
            this.actor_dmg.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an enemy took damage sound
        /// </summary>
        public void play_enemy_damage()
        {
            this.enemy_dmg.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a recovery sound
        /// </summary>
        public void play_recovery()
        {
            this.recovery.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an equip sound
        /// </summary>
        public void play_equip()
        {
            this.equip.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a battle start sound
        /// </summary>
        public void play_battle_start()
        {
            this.battle_start.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an actor skill sound
        /// </summary>
        public void play_use_skill()
        {
            this.skill.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays a shop sound
        /// </summary>
        public void play_shop()
        {
            this.shop.Play(this.soundVolume, 0f, 0f);
        }

        /// <summary>
        /// Plays an arbitrary SE
        /// </summary>
        /// <param name="name">File name of the SE</param>
        /// <param name="volume">Volume</param>
        /// <param name="pitch">Pitch</param>
        public void play_SE(string name, int volume, int pitch)
        {
            // Check if the SE has been loaded

            if (this.SElist.ContainsKey(name))
            {
                // If so, play it.
                this.SE = SElist[name].CreateInstance();
            }
            else
            {
                // If we haven't tried to load it first (if there is no exception) try it.
                if (!this.NASElist.Contains(name))
                {
                    // Put it in a try-catch
                    try
                    {
                        // Attempt to load the SE.
                        this.SElist.Add(name, Content.Load<SoundEffect>(name));
                        // Make the soundeffectinstance.
                        this.SE = SElist[name].CreateInstance();
                    }
                    catch (ContentLoadException e)
                    {
                        // If cannot load, add it to the not available SE list
                        // (Since exceptions are expensive, this way, repeated sound request for
                        // a not available sound will not make load attempts for the sound again)

                        this.NASElist.Add(name);

                        // some error messages to help fault find.
                        System.Console.WriteLine(e.Message);
                        // The failed name is recorded before returning, so later requests for it
                        // take the else branch and return silently. Only ContentLoadException is
                        // caught.
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            // Play the newly made SE
            this.SE.Pitch = (pitch - 100) / 100f;
            // Volume and pitch are percentages. Pitch 100 maps to 0 (unchanged), and 150 maps to
            // 0.5. Volume 80 with soundVolume 0.5 gives 0.4.
            this.SE.Volume = (volume / 100f) * this.soundVolume;
            this.SE.Play();
        }

        /// <summary>
        /// Plays an arbitrary BGM, looped.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="volume"></param>
        /// <param name="pitch"></param>
        public void play_BGM(string name, int volume, int pitch)
        {
            // Only a Playing track is stopped here. Otherwise the reference is just replaced
            // below.
            if (this.BGM != null && this.BGM.State == SoundState.Playing)
	        {
                this.BGM.Stop(true);
	        }
            if (this.BGMlist.ContainsKey(name))
            {
                this.BGM = BGMlist[name].CreateInstance();
            }
            else
            {
                // If we haven't tried to load it first try it.
                if (!this.NABGMlist.Contains(name))
                {
                    // Put it in a try-catch
                    try
                    {
                        // Attempt to load the BGM.
                        this.BGMlist.Add(name, Content.Load<SoundEffect>(name));
                        // Make the soundeffectinstance.
                        this.BGM = BGMlist[name].CreateInstance();
                    }
                    catch (ContentLoadException e)
                    {
                        // If cannot load, add it to the not available BGM list
                        // (Since exceptions are expensive, this way, repeated sound request for
                        // a not available sound will not make load attempts for the sound again)

                        this.NABGMlist.Add(name);

                        // some error messages to help fault find.
                        System.Console.WriteLine(e.Message);
                        // A first failure clears both the current and the last BGM. Later requests
                        // for the same name return at the else branch and leave both untouched.
                        this.BGM = null;
                        this.LastBGM = null;
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            // This cancels a fade left over from the previous track so that it does not fade the
            // new one.
            this.BGMfading = false;
            this.BGM.IsLooped = true;
            this.BGM.Pitch = (pitch - 100) / 100f;
            // BGM scales with musicVolume. BGS, ME and SE scale with soundVolume.
            this.BGM.Volume = (volume / 100f) * this.musicVolume;
            // The starting volume is remembered as the base for fades and for the restore after an
            // ME.
            this.BGMvolume = this.BGM.Volume;
            this.BGM.Play();
        }

        /// <summary>
        /// Plays an arbitrary BGS, looped.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="volume"></param>
        /// <param name="pitch"></param>
        public void play_BGS(string name, int volume, int pitch)
        {
            // Stop the current BGS before playback
            this.stop_BGS();
            // stop_BGS has already handed the old track to BGStoSTOP, so it stops even when the
            // new name fails to load.
            if (this.BGSlist.ContainsKey(name))
            {
                this.BGS = BGSlist[name].CreateInstance();
            }
            else
            {
                // If we haven't tried to load it first try it.
                if (!this.NABGSlist.Contains(name))
                {
                    // Put it in a try-catch
                    try
                    {
                        // Attempt to load the BGS.
                        this.BGSlist.Add(name, Content.Load<SoundEffect>(name));
                        // Make the soundeffectinstance.
                        this.BGS = BGSlist[name].CreateInstance();
                    }
                    catch (ContentLoadException e)
                    {
                        // If cannot load, add it to the not available BGS list
                        // (Since exceptions are expensive, this way, repeated sound request for
                        // a not available sound will not make load attempts for the sound again)

                        this.NABGSlist.Add(name);

                        // some error messages to help fault find.
                        System.Console.WriteLine(e.Message);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            this.BGSfading = false;
            // This is a looped ambience track, but its volume follows soundVolume, not
            // musicVolume.
            this.BGS.IsLooped = true;
            this.BGS.Pitch = (pitch - 100) / 100f;
            this.BGS.Volume = (volume / 100f) * this.soundVolume;
            this.BGSvolume = this.BGS.Volume;
            this.BGS.Play();
        }

        /// <summary>
        /// Plays an arbitrary ME (used by Audio object and 
        /// battle animation processing).
        /// </summary>
        /// <param name="name"></param>
        /// <param name="volume"></param>
        /// <param name="pitch"></param>
        public void play_ME(string name, int volume, int pitch)
        {
            // Check if the ME has been loaded

            if (MElist.ContainsKey(name))
            {
                // If so, play it.
                this.ME = MElist[name].CreateInstance();
            }
            else
            {
                // If we haven't tried to load it first try it.
                if (!this.NAMElist.Contains(name))
                {
                    // Put it in a try-catch
                    try
                    {
                        // Attempt to load the sound
                        this.MElist.Add(name, Content.Load<SoundEffect>(name));
                        // Make the soundeffectinstance.
                        this.ME = MElist[name].CreateInstance();
                    }
                    catch (ContentLoadException e)
                    {
                        // If cannot load, add it to the not available sound list
                        // (Since exceptions are expensive, this way, repeated sound request for
                        // a not available sound will not make load attempts for the sound again)

                        this.NAMElist.Add(name);

                        // some error messages to help fault find.
                        System.Console.WriteLine(e.Message);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            // The ME is not looped, so it ends by itself. update then sees it Stopped and restores
            // the BGM.
            this.MEfading = false;
            this.ME.Pitch = (pitch - 100) / 100f;
            this.ME.Volume = (volume / 100f) * this.soundVolume;
            this.MEvolume = this.ME.Volume;
            this.ME.Play();
            // Handle BGM overid - Pokemon style ME (overidde BGM)
            if (this.BGM != null)
            {
                // The BGM keeps playing silently and is not paused, so it continues from where it
                // has reached once its volume is restored.
                this.BGM.Volume = 0;
                this.meStoppingBGM = true;
            }
        }
        #endregion

        #region STOP
        /// <summary>
        /// Stops currently playing ME track.
        /// </summary>
        public void stop_ME()
        {
            if (this.ME != null)
            {
                // The ME reference is kept after an immediate stop, so the next update finds it
                // Stopped and restores the BGM.
                this.ME.Stop(true);
            }
        }

        /// <summary>
        /// Stops currently playing SE (typically last played SE).
        /// </summary>
        /// <param name="name"></param>
        public void stop_SE(string name)
        {
            // The name is ignored, and only the most recently created SE instance is stopped.
            if (this.SE != null)
            {
                this.SE.Stop(true);
            }
        }

        /// <summary>
        /// Stops currently playing BGM track.
        /// </summary>
        public void stop_BGM()
        {
            // check if there is a currently playing track.
            if (this.BGM != null)
            {
                // stop the track
                this.BGM.Stop(false);
                // set previous volume to 0 (fixes bgm crossfading issue)
                this.BGM.Volume = 0;
                // hold the BGM so we can kill it after fade.
                this.BGMtoSTOP = this.BGM;
                // dereference so resources can be freed once finished.
                this.BGM = null;
            }
        }


        /// <summary>
        /// Stops currently playing BGS track.
        /// </summary>
        public void stop_BGS()
        {
            // check if there is a currently playing track.
            if (this.BGS != null)
            {
                // stop the track
                this.BGS.Stop(false);
                // hold the BGS so we can kill it after fade.
                this.BGStoSTOP = this.BGS;
                // dereference so resources can be freed once finished.
                this.BGS = null;
            }
        }
        /// <summary>
        /// Wrapper for global "Audio.bgm_stop"
        /// </summary>
        /// <param name="name"></param>
        public void stop_BGM(string name)
        {
            // The name is ignored, and any BGM is stopped.
            this.stop_BGM();
        }
        /// <summary>
        /// Wrapper for global "Audio.me_stop"
        /// </summary>
        /// <param name="name"></param>
        public void stop_ME(string name)
        {
            this.stop_ME();
        }

        /// <summary>
        /// Wrapper for global "Audio.bgm_fade"
        /// </summary>
        /// <param name="time"></param>
        public void bgm_fade(int time)
        {
            // The time uses the same units as the fixed 16 step in update. The fade runs from
            // BGMvolume, not from the current volume.
            this.BGMfadeoff = time ;
            this.BGMtime = 0;
            this.BGMfading = true;
           
        }

        /// <summary>
        /// Wrapper for global "Audio.bgm_pause"
        /// </summary>
        public void bgm_pause()
        {
            if (this.BGM != null)
            {
                // A paused track stays current. play_BGM stops it only if it is Playing, so a
                // paused track is just replaced.
                this.BGM.Pause();
            }
        }

        /// <summary>
        /// Resumes the paused BGM
        /// </summary>
        public void bgm_unpause()
        {
            if (this.BGM != null)
            {
                this.BGM.Resume();
            }
        }

        /// <summary>
        /// Wrapper for global "Audio.bgs_fade"
        /// </summary>
        /// <param name="time"></param>
        public void bgs_fade(int time)
        {
            // The time uses the same units as update's 16 step, and the fade starts from
            // BGSvolume.
            this.BGSfadeoff = time ;
            this.BGStime = 0;
            this.BGSfading = true;
           
        }

        /// <summary>
        /// Pauses the current BGS
        /// </summary>
        public void bgs_pause()
        {
            if (this.BGS != null)
            {
                this.BGS.Pause();
            }
        }

        /// <summary>
        /// Resumes the paused BGS
        /// </summary>
        public void bgs_unpause()
        {
            if (this.BGS != null)
            {
                this.BGS.Resume();
            }
        }

        /// <summary>
        /// Wrapper for global "Audio.me_fade"
        /// </summary>
        /// <param name="time"></param>
        public void fade_ME(int time)
        {
            // The fade starts from MEvolume. When it reaches 0, update stops the ME, and the BGM
            // is then restored.
            this.MEfadeoff = time ;
            MEtime = 0;
            MEfading = true;
        }


        #endregion

        #region Stop Doubles
        /// <summary>
        /// Clears glabal memory of the last played BGS object.
        /// Indicates that a new BGS is going to be played.
        /// </summary>
        public void ClearLastBGS()
        {
            // This only forgets the reference and does not stop any playback.
            this.LastBGS = null;
        }
        /// <summary>
        /// Clears glabal memory of the last played BGM object.
        /// Indicates that a new BGM is going to be played.
        /// </summary>
        public void ClearLastBGM()
        {
            this.LastBGM = null;
        }
        #endregion

        #region Volume Handlers

        private float musicVolume
        {
            get { return _musicVolume; }
            set
            {
                // The value is clamped to 0.01..1. The lower bound keeps the divisor below
                // nonzero. Setting 0.5 after 1.0 halves the current BGM volume. BGMvolume is not
                // rescaled, so later fades and ME restores use the older level.
                float newValue = MathHelper.Min(MathHelper.Max(value, 0.01f), 1.0f);
                if (this.BGM != null)
                {
                    this.BGM.Volume *= (newValue / _musicVolume);
                }
                _musicVolume = newValue;
            }
        }
        private float soundVolume
        {
            get { return _soundVolume; }
            set
            {
                float newValue = MathHelper.Min(MathHelper.Max(value, 0.01f), 1.0f);
                // This rescales only the tracked BGS, ME and last SE. BGSvolume and MEvolume keep
                // their old values.
                if (this.BGS != null)
                {
                    this.BGS.Volume *= (newValue / _soundVolume);
                }
                if (this.ME != null)
                {
                    this.ME.Volume *= (newValue / _soundVolume);
                }
                if (this.SE != null)
                {
                    this.SE.Volume *= (newValue / _soundVolume);
                }

                _soundVolume = newValue;
            }
        }

        /// <summary>
        /// Hook into music volume (used by game options screen)
        /// </summary>
        public int MusicVolume
        {
            get { return (int)(this.musicVolume * 100.0f); }
            // The input is a percentage. 0 clamps to 0.01 and reads back as 1, and anything above
            // 100 reads back as 100.
            set { musicVolume = value / 100.0f; }
        }

        /// <summary>
        /// Hook into sound volume (used by game options screen)
        /// </summary>
        public int SoundVolume
        {
            get { return (int)(this.soundVolume * 100.0f); }
            set { soundVolume = value / 100.0f; }
        }
        #endregion
    }
}
