/*
 * Serializable pair of per-level values, a Score and a Time.
 */
using System;

[Serializable]
public class Levels
{
		public int Score;
        public int Time;	
}
