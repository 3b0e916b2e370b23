/*
 * Plain class with one public int; its Start and Update are empty.
 */
using UnityEngine;

public class Game {

public int k;




void Start () {
}

void Update () {

}
}
