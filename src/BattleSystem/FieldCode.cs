/*
 * Holds the battle-field modifiers (stat rates that default to 100, sp values, effect ids, a
 * cut-in flag and a side) and converts them to and from OptionDecoder tags. Encode writes only
 * values that differ from their defaults, and Decode overwrites only the keys it finds, so omitted
 * keys keep the defaults set at construction.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using CoreSystem;

namespace BattleSystem
{
	public class FieldCode : OptionDecoder
	{
		public int powered;

		public int pow = 100;

		public int def = 100;

		public int spd = 100;

		public int wis = 100;

		public int fool = 100;

		public int cure = 100;

		public List<int> sp;

		public List<int> effect;

		public bool cutin;

		public int side = -1;

		public FieldCode()
		{
			sp = HDDataSetDef.SetInitialize(21, 100);
			effect = new List<int>();
		}

		public void View()
		{
			List<string> list = new List<string>();
			list.Add("男");
			list.Add("女");
			list.Add("人");
			list.Add("魔");
			list.Add("神");
			list.Add("蟲");
			list.Add("器");
			list.Add("竜");
			list.Add("獣");
			list.Add("死");
			list.Add("霊");
			list.Add("夜");
			list.Add("陸");
			list.Add("海");
			list.Add("飛");
			list.Add("超");
			list.Add("全");
			// Pairs each of the 17 labels with the sp entry at the same position.
			string str = " [sp]         特攻効果：";
			for (int i = 0; i < list.Count; i++)
			{
				str += $"<{list[i]}:{sp[i]}>";
			}
		}

		public string Encode()
		{
			_options.Clear();
			_options.Add("field");
			_options.Add($"powered={powered}");
			// Rates left at 100 are not written, which keeps the tag short.
			if (pow != 100)
			{
				_options.Add($"pow={pow}");
			}
			if (def != 100)
			{
				_options.Add($"def={def}");
			}
			if (spd != 100)
			{
				_options.Add($"spd={spd}");
			}
			if (wis != 100)
			{
				_options.Add($"wis={wis}");
			}
			if (fool != 100)
			{
				_options.Add($"fool={fool}");
			}
			if (cure != 100)
			{
				_options.Add($"cure={cure}");
			}
			if (sp.FindIndex((int a) => a != 100) != -1)
			{
				// Each sp entry becomes one character, with "A" standing for 100; entries 100, 5,
				// 100 become "A5A".
				_options.Add($"sp={string.Join(string.Empty, sp.ConvertAll((int a) => (a == 100) ? "A" : a.ToString()).ToArray())}");
			}
			if (cutin)
			{
				_options.Add("cutin");
			}
			if (effect != null && effect.Count > 0)
			{
				_options.Add($"effect={string.Join("/", effect.ConvertAll((int a) => a.ToString()).ToArray())}");
			}
			// A side of -1 means unset and is not written.
			if (side > -1)
			{
				_options.Add($"side={side}");
			}
			return Save(_options.ToArray());
		}

		public void Decode(string[] _tag)
		{
			Load(_tag);
			using (List<string>.Enumerator enumerator = _options.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					if (current == null)
					{
						continue;
					}
					string[] array = current.Split('=');
					// Keys are matched with Contains, so the order matters: "powered" must come
					// before "pow", and "spd" before "sp", because each shorter key is a substring
					// of the longer one.
					if (!array[0].Contains("powered"))
					{
						if (!array[0].Contains("pow"))
						{
							if (!array[0].Contains("def"))
							{
								if (!array[0].Contains("spd"))
								{
									if (!array[0].Contains("wis"))
									{
										if (!array[0].Contains("fool"))
										{
											if (!array[0].Contains("cure"))
											{
												if (!array[0].Contains("sp"))
												{
													if (!array[0].Contains("effect"))
													{
														if (!array[0].Contains("side"))
														{
															// "cutin" has no '=', so only array[0] is read for
															// it.
															if (array[0].Contains("cutin"))
															{
																cutin = true;
															}
														}
														else
														{
															side = int.Parse(array[1]);
														}
													}
													else if (!string.IsNullOrEmpty(array[1]))
													{
														string[] array2 = array[1].Split('/');
														foreach (string text in array2)
														{
															effect.Add(int.Parse(text));
														}
													}
												}
												else
												{
													// Reads the sp string one character at a time into
													// the same positions, with "A" mapped back to 100
													// and any other character parsed as a single digit.
													for (int j = 0; j < array[1].Length; j++)
													{
														if (array[1].Substring(j, 1) == "A")
														{
															sp[j] = 100;
														}
														else
														{
															sp[j] = int.Parse(array[1].Substring(j, 1));
														}
													}
												}
											}
											else
											{
												cure = int.Parse(array[1]);
											}
										}
										else
										{
											fool = int.Parse(array[1]);
										}
									}
									else
									{
										wis = int.Parse(array[1]);
									}
								}
								else
								{
									spd = int.Parse(array[1]);
								}
							}
							else
							{
								def = int.Parse(array[1]);
							}
						}
						else
						{
							pow = int.Parse(array[1]);
						}
					}
					else
					{
						powered = int.Parse(array[1]);
					}
				}
			}
		}
	}
}
