/*
 * Runs one frame per input line of key names, printing the three positions, until input ends or a
 * scene load is requested.
 */
using System;
using UnityEngine.SceneManagement;

Level level = new();
string line;
for (int frame = 1; SceneManager.loaded == null && (line = Console.ReadLine()) != null; frame++)
{
    level.Frame(line);
    Console.WriteLine($"{frame}: ball {level.ball.transform.position} camera {level.camera.transform.position} goal {level.goal.transform.position}");
}
if (SceneManager.loaded != null)
{
    Console.WriteLine("Loaded " + SceneManager.loaded);
}
