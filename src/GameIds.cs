/*
 * Holds achievement ids in two groups. Each group lines up index for index with an ascending array
 * of required counts, as the trailing comments show: mAcm[2] goes with 20 in mAcmRequired, and
 * mAppleAcm[2] goes with 200 in mAppleAcmRequired.
 */
using UnityEngine;

public static class GameIds
{
    public class Achievements
    {
        public static readonly string[] mAcm={
            "CgkIj-6bn8YJEAIQAw",//5
            "CgkIj-6bn8YJEAIQBA",//10
            "CgkIj-6bn8YJEAIQBQ",//20
            "CgkIj-6bn8YJEAIQBg",//30
            "CgkIj-6bn8YJEAIQBw",//40
            "CgkIj-6bn8YJEAIQCA"//50
        };
        public static readonly string[] mAppleAcm = {
            "CgkIj-6bn8YJEAIQCQ",//50
            "CgkIj-6bn8YJEAIQCg",//100
            "CgkIj-6bn8YJEAIQCw",//200
            "CgkIj-6bn8YJEAIQDA",//300
            "CgkIj-6bn8YJEAIQDQ",//500
            "CgkIj-6bn8YJEAIQDg"//800
        };
        /// <summary>
        /// Each required array must keep six entries in the same order as its id array, so a new
        /// level needs an entry in both.
        /// </summary>
        public static readonly int[] mAcmRequired = {
            5,10,20,30,40,50
        };
        public static readonly int[] mAppleAcmRequired =  {
            50,100,200,300,500,800
        };
        

    }
}
