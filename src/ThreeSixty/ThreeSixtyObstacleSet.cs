/*
 * Assigns penalties to a set of obstacles based on the player's current segment count. SetValue
 * gives a randomly chosen few a low penalty the player can take, and gives all the others a
 * penalty from the current count up to four more. It runs at Start and from
 * ThreeSixtyObstacleBox.Change. Update holds each label at the fixed rotation PV.VECTOR_0, so the
 * text does not follow the set as it turns.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ThreeSixty
{
    public class ThreeSixtyObstacleSet : MonoBehaviour
    {
        public ThreeSixtyObstacleBox obstacleBox;

        public ThreeSixtyObstacle[] obstacles;
        [HideInInspector]
        public int obstaclesLength;

        private List<ThreeSixtyObstacle> obstaclesList = new List<ThreeSixtyObstacle>();
        private void Awake()
        {
            // obstaclesLength is cached from the array, so obstacles must be assigned before
            // Awake.
            obstaclesLength = obstacles.Length;
        }

        private void Start()
        {
            SetValue();
        }
        private void Update()
        {
            for (int i = 0; i < obstaclesLength; i++)
            {
                obstacles[i].textTransform.rotation = Quaternion.Euler(PV.VECTOR_0);
            }
        }
        public void SetValue()
        {
            // Rebuilt from the array on every call, so every obstacle is reassigned.
            obstaclesList.Clear();
            int i;
            for (i = 0; i < obstaclesLength; i++)
            {
                obstaclesList.Add(obstacles[i]);
            }

            // Random.Range(1, 2) on ints always returns 1, so exactly one obstacle gets a low
            // penalty.
            int totalLowerNumberedObstales = GetTotalLowerNumberedObstacles();
            int min = 1;
            // The int overload excludes max, so with 10 segments max is 5 and the low penalty is 1
            // to 4. With 2 or 3 segments, max is 1 and Range(1, 1) returns 1.
            int max = ThreeSixtyPlayer.Instance.currentNoOfSegments / 2;
            for (int j = 0; j < totalLowerNumberedObstales; j++)
            {
                int rand = Random.Range(0, obstaclesList.Count);
                int noOfSegmentsToDeduct = Random.Range(min, max);
                ThreeSixtyObstacle obstacle = obstaclesList[rand];
                obstacle.noOfSegmentsToDeduct = noOfSegmentsToDeduct;
                obstacle.obstacleText.text = noOfSegmentsToDeduct.ToString();
                obstacle.colorIndex = -9999;
                obstacle.obstacleSpriteRenderer.color = ColorManager.GetSequenceGamePlayElementColor();
                // Removing the chosen obstacle from the working list stops it being picked twice
                // and leaves the rest for the high-penalty loop.
                obstaclesList.RemoveAt(rand);
            }

            min = (ThreeSixtyPlayer.Instance.currentNoOfSegments);
            // With 10 segments the penalty is 10 to 14. A penalty of 10 equals the count, so
            // Reduce removes every segment instead of destroying the player.
            max =(ThreeSixtyPlayer.Instance.currentNoOfSegments + 5);
            for (int j = 0; j < obstaclesList.Count; j++)
            {
                int noOfSegmentsToDeduct = Random.Range(min, max);
                ThreeSixtyObstacle obstacle = obstaclesList[j];
                obstacle.noOfSegmentsToDeduct = noOfSegmentsToDeduct;
                obstacle.obstacleText.text = noOfSegmentsToDeduct.ToString();
                obstacle.colorIndex = -9999;
                obstacle.obstacleSpriteRenderer.color = ColorManager.GetSequenceGamePlayElementColor();
            }
        }
        int GetTotalLowerNumberedObstacles()
        {
            return Random.Range(1, 2);
        }
    }
}
