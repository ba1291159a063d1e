/*
 * Stores one sticker's name, frame textures, frame rate, repetitions, sequence flag and position
 * index in a ScriptableObject.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Daltara.Stickers
{
	public class Sticker : ScriptableObject
	{

		public string Name;
		public int Repetitions;
		public int Index;
		public int Fps = 15;
		public bool Sequence;
		public List<Texture2D> Frames;

		/// <summary>
		/// Sets both the Unity object name and Name; Index comes from i, not from the source
		/// sticker, and Frames ends up as the same list instance as the source's.
		/// </summary>
		public void CopyFrom(Sticker sticker, int i)
		{
			name = sticker.Name;
			Name = sticker.Name;
			Fps = sticker.Fps;
			Repetitions = sticker.Repetitions;
			Index = i;
			Sequence = sticker.Sequence;
			Frames = sticker.Frames;
		}
	}
}
