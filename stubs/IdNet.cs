// Stand-in for the IdNet sign-in and leaderboard service's client: its sign-in dialog asks on
// standard input, and its highscore table is a text file named by the setting IDNET_HIGHSCORES.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace IdNet
{
    public class User
    {
        public string Nickname;
    }

    public class Highscore
    {
        public string Nickname;
        public int Score;
        public DateTime UpdatedAtDt;
    }

    public class IdNetClient
    {
        public User CurrentUser;

        /// <summary>
        /// Asks for a nickname; an empty answer cancels and returns null.
        /// </summary>
        public User ShowLoginDialog()
        {
            Console.WriteLine("IdNet sign-in, nickname:");
            var nickname = Console.ReadLine();
            if (string.IsNullOrWhiteSpace(nickname)) return null;
            CurrentUser = new User { Nickname = nickname.Trim() };
            return CurrentUser;
        }

        public void Logout()
        {
            CurrentUser = null;
        }

        /// <summary>
        /// One "nickname;score;date" a line, given back best score first.
        /// </summary>
        public List<Highscore> LoadHighscores()
        {
            var file = Environment.GetEnvironmentVariable("IDNET_HIGHSCORES") ?? "highscores.txt";
            if (!File.Exists(file)) return new List<Highscore>();
            return File.ReadLines(file).Where(line => line.Contains(';')).Select(line => line.Split(';')).Select(f => new Highscore
            {
                Nickname = f[0],
                Score = int.Parse(f[1]),
                UpdatedAtDt = DateTime.Parse(f[2], CultureInfo.InvariantCulture)
            }).OrderByDescending(h => h.Score).ToList();
        }

        public void ShowLeaderboardDialog()
        {
            Console.WriteLine("IdNet leaderboard:");
            foreach (var score in LoadHighscores())
            {
                Console.WriteLine(score.Nickname + " " + score.Score + " " + score.UpdatedAtDt.ToShortDateString());
            }
        }
    }
}
