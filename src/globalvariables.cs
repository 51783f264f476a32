/*
 * Holds game state as static fields shared by every script and kept across scene loads: pause and
 * play flags, power-up flags and their one timer, counters, and point values.
 */
using UnityEngine;


public class globalvariables : MonoBehaviour {

	 public static bool start;
	 public static bool isplaying=true,ispause=true,istimer,point3x,point2x,istimer2x,isunlimitedarrow,unlimitedarrowpower,arrowdecrease =true,arrowaddition,cutteractive;
	 public static float timer=10,bcounter;
	 public static int arrow;
	 public static int arrowpoints=10,valueballoon = 5,valuetwoballoon =10,valuesmallballoon =15,valuethreeballoon =30,valuemultiballoon =50,valuebonusballoon = 100,valuearrows = 10,score,points;

}
