/*
 * Concrete MazeCellEdge subtype with no added members; only its type differs.
 */
using UnityEngine;
 
public class MazePassage : MazeCellEdge
{
}
