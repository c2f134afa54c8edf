// Plays one round of the game on the engine stand-in, as a player would, and prints what the
// screen shows after each step.
using UnityEngine;
using UnityEngine.UI;

Scenes.Open();
Scenes.Play(0.1f);
Show("The game opens");

Scenes.Click("StartButton");
Scenes.Play(0.1f);
Show("Start pressed");

var scrollScreen = GameObject.Find("ScrollScreen");
Input.mousePosition = new Vector3(540, 960, 0);
scrollScreen.SendMessage("OnMouseDown");
Input.mousePosition = new Vector3(540, 1100, 0);
scrollScreen.SendMessage("OnMouseDrag");
Scenes.Play(0.1f);
Show("The cat dragged up");
scrollScreen.SendMessage("OnMouseUp");
Scenes.Play(1);
Show("The cat let go");

var head = GameObject.Find("Head");
while (GameObject.Find("FishCookie(Clone)") == null || Score.scoreCount == 0)
{
    Scenes.Play(0.1f);
}
Show("Obstacles and cookies come");

head.SendMessage("OnTriggerEnter", GameObject.Find("FishCookie(Clone)").GetComponent<Collider>());
Scenes.Play(0.1f);
Show("A cookie picked up");

while (GameObject.Find("Obstacle(Clone)") == null)
{
    Scenes.Play(0.1f);
}
GameObject.Find("Obstacle(Clone)").SendMessage("OnCollisionEnter", new Collision(head));
Scenes.Play(1.5f);
Show("An obstacle hits the cat");

static void Show(string step)
{
    bool menu = GameObject.Find("MenuCanvas") != null;
    Debug.Log($"== {step}: {(menu ? "menu" : "game")} shown, body at {GameObject.Find("BodyMain").transform.localPosition.y:0.00}"
        + $", score {Text("ScoreInGame")}, coins {PlayerPrefs.GetInt("Coins")}, record {PlayerPrefs.GetInt("Record")}"
        + (GameObject.Find("LoseTab") != null ? $", lose tab: score {Text("ScoreInTab")}, record {Text("HighScoreInTab")}" : ""));
}

static string Text(string name) => GameObject.Find(name) == null ? "-" : GameObject.Find(name).GetComponent<Text>().text;
