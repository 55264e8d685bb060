/*
 * Maps effect numbers to the names of sound-effect assets, and gives a position offset for one
 * effect. The mapping is a fixed switch: each listed number returns one name, and every number not
 * listed falls through to a single default name. The table is many-to-one, so several effect
 * numbers share a sound. For example, 33 and 34 return the same name, and so do 2, 152, 167, 171
 * and 207. Callers get only a name string; loading and playing the asset is left to them.
 */
using UnityEngine;

namespace BattleSystem
{
	public class EffectSound
	{
		/// <summary>
		/// Pure lookup with no state; the same number always returns the same name.
		/// </summary>
		public static string SetEffectSound(int eff)
		{
			switch (eff)
			{
			case 0:
				return "SE0463_generalmagic_se.27min";
			case 2:
				return "SE0444_generalmagic_se.08";
			case 7:
				return "SE0178_bomb11";
			case 9:
				return "SE0175_bomb08";
			case 10:
				return "SE0169_bomb02";
			case 13:
				return "SE0344_light.magic10";
			case 14:
				return "SE0107_knuckle_air11";
			case 15:
				return "SE0108_knuckle_air12";
			case 17:
				return "SE0086_damagehit.spear09";
			case 20:
				return "SE0142_handgun.shoot10";
			case 21:
				return "SE0089_damagehit.spear12";
			case 22:
				return "SE0185_bomb18";
			case 23:
				return "SE0440_generalmagic_se.04";
			case 24:
				return "SE0371_gravity.magic03";
			case 25:
				return "SE0441_generalmagic_se.05";
			case 27:
				return "SE0439_generalmagic_se.03";
			case 29:
				return "SE0093_damagehit.spear16";
			case 33:
				return "SE0321_wind.magic06";
			case 34:
				return "SE0321_wind.magic06";
			case 36:
				return "SE0329_thunder.magic07";
			case 43:
				return "SE0317_wind.magic02";
			case 45:
				return "SE0396_reinforcemagic.03";
			case 50:
				return "SE0083_damagehit.spear06";
			case 51:
				return "SE0079_damagehit.spear02";
			case 52:
				return "SE0082_damagehit.spear05";
			case 53:
				return "SE0082_damagehit.spear05";
			case 55:
				return "SE0101_knuckle_air05";
			case 57:
				return "SE0459_generalmagic_se.23";
			case 58:
				return "SE0086_damagehit.spear09";
			case 59:
				return "SE0084_damagehit.spear07";
			case 61:
				return "SE0191_bomb24";
			case 62:
				return "SE0291_fire.magic10";
			case 63:
				return "SE0291_fire.magic10";
			case 65:
				return "SE0091_damagehit.spear14";
			case 100:
				return "SE0364_quake.magic01";
			case 105:
				return "SE0282_fire.magic01";
			case 142:
				return "SE0610_flowingcup.09";
			case 147:
				return "SE0332_thunder.magic10";
			case 152:
				return "SE0444_generalmagic_se.08";
			case 158:
				return "SE0320_wind.magic05";
			case 162:
				return "SE0184_bomb17";
			case 164:
				return "SE0168_bomb01";
			case 165:
				return "SE0162_gunhit01";
			case 167:
				return "SE0444_generalmagic_se.08";
			case 171:
				return "SE0444_generalmagic_se.08";
			case 173:
				return "SE0329_thunder.magic07";
			case 174:
				return "SE0323_thunder.magic01";
			case 175:
				return "SE0094_deaddamage.01";
			case 177:
				return "SE0297_water.magic03";
			case 201:
				return "SE0177_bomb10";
			case 202:
				return "SE0111_arrow_releasehit";
			case 206:
				return "SE0337_light.magic03";
			case 207:
				return "SE0444_generalmagic_se.08";
			case 208:
				return "SE0177_bomb10";
			case 209:
				return "SE0169_bomb02";
			case 210:
				return "SE0357_life.magic02";
			case 211:
				return "SE0357_life.magic02";
			case 212:
				return "SE0177_bomb10";
			case 214:
				return "SE0284_fire.magic03";
			case 221:
				return "SE0306_ice.magic09";
			case 222:
				return "SE0291_fire.magic10";
			case 225:
				return "SE0283_fire.magic02";
			case 227:
				return "SE0464_generalmagic_se.28";
			case 228:
				return "SE0095_damage4eye";
			case 233:
				return "SE0197_tentacle.armhit01";
			case 235:
				return "SE0445_generalmagic_se.09";
			case 236:
				return "SE0067_armshoot_picks01";
			case 237:
				return "SE0067_armshoot_picks01";
			case 241:
				return "SE0346_dark.magic02";
			case 246:
				return "SE0334_thunder.magic12";
			case 247:
				return "SE0283_fire.magic02_2";
			case 248:
				return "SE0439_generalmagic_se.03";
			case 249:
				return "SE0139_handgun.shoot07";
			case 250:
				return "SE0185_bomb18";
			case 251:
				return "SE0329_thunder.magic07";
			case 252:
				return "SE0291_fire.magic10";
			case 253:
				return "SE0168_bomb01";
			case 255:
				return "SE0165_gunhit04";
			case 256:
				return "SE0346_dark.magic02";
			case 260:
				return "SE0170_bomb03";
			case 261:
				return "SE0187_bomb20";
			case 262:
				return "SE0327_thunder.magic05";
			case 263:
				return "SE0183_bomb16";
			case 264:
				return "SE0175_bomb08";
			case 265:
				return "SE0165_gunhit04";
			case 266:
				return "SE0175_bomb08";
			case 267:
				return "SE0329_thunder.magic07";
			case 268:
				return "SE0194_rubblestep01";
			case 269:
				return "SE0194_rubblestep01";
			case 270:
				return "SE0179_bomb12";
			// Any unlisted number, including negative ones and numbers above 270, returns this
			// name rather than null, so callers always receive a usable string.
			default:
				return "SE0003_explosion_minimum";
			}
		}

		/// <summary>
		/// Only effect 27 is shifted, 1.2 units down on the y axis; every other effect, including
		/// unknown numbers, gets Vector3.zero.
		/// </summary>
		public static Vector3 GetEfectOffset(int eff)
		{
			if (eff != 27)
			{
				return Vector3.zero;
			}
			return new Vector3(0f, -1.2f, 0f);
		}
	}
}
