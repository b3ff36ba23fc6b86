/*
 * Names the layer numbers 8 to 15 used by this mode's objects. They are plain static ints and can
 * be changed at run time.
 */
using UnityEngine;

namespace ThreeSixty
{
    public static class ThreeSixtyLayers
    {
        public static int BORDER = 8;
        public static int BALL = 9;
        public static int OBSTACLE = 10;
        public static int SPIKE = 11;
        public static int STAR = 12;
        public static int POINT = 13;
        public static int LEVEL_FINISH = 14;
        public static int DEAD_BORDER = 15;
    }
}
