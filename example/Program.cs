using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using RPG;

namespace Example
{
    /// <summary>
    /// Plays the game's part: makes a map from a seed, saves and loads it, and plays an SE by name.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Example SEED MAP_FILE [SE_NAME]");
                return 1;
            }

            // the system sounds are loaded from Content/ beside the program
            AudioFile.Sound = new SoundManager(new ContentManager(new GameServiceContainer(), "Content"));

            Map map = new Map(int.Parse(args[0]));
            using (BinaryWriter bw = new BinaryWriter(File.Create(args[1])))
            {
                map.binary_write(bw);
            }
            using (BinaryReader br = new BinaryReader(File.OpenRead(args[1])))
            {
                map = new Map(br);
            }
            map.DigestParameters();

            Console.WriteLine("map " + map.width + " x " + map.height + ", saved to " + args[1]);
            for (int y = 0; y < 3; y++)
            {
                Console.Write("layer 0, row " + y + ":");
                for (int x = 0; x < 8; x++)
                {
                    Console.Write(" " + map.getValue(x, y, 0));
                }
                Console.WriteLine();
            }

            if (args.Length > 2)
            {
                SE se = new SE();
                se.name = args[2];
                Console.WriteLine("playing SE " + args[2]);
                se.play();
            }
            return 0;
        }
    }
}
