// The start: plays one level in the console, doing the engine's part. Usage:
//   dotnet run --project example -- [SinglePlayer|SuperChallenge|Menu] [player] [opponent]
// then one command a line: a cell's number (0 to 15) clicks it; "wait S" lets S seconds pass;
// "OBJECT METHOD" presses a button; "opponent P Q" delivers the opponent's P points and Q penalties.
using System;
using System.Globalization;
using System.Text;
using GooglePlayGames;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Counts of Play Games reports and room messages already printed, so each call to show prints
	/// only the entries added since the last one.
	/// </summary>
	private static int reportsShown, messagesShown;

	public static void Main(string[] args){
		// The stub room reads these names when a match connects and when GetSelf is called, so
		// they are set before any level loads.
		PlayGamesPlatform.Instance.RealTime.playerName = args.Length > 1 ? args[1] : "Player";
		PlayGamesPlatform.Instance.RealTime.opponentName = args.Length > 2 ? args[2] : "Opponent";
		Levels.load(args.Length > 0 ? args[0] : "SinglePlayer");
		show();
		string line;
		while((line = Console.ReadLine()) != null){
			// Empty entries are dropped so extra spaces do not change the word count; a blank line
			// gives no words and falls through to continue, which also skips show.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				if(words.Length == 1){
					// A lone word must parse as a number, or the FormatException is printed below;
					// "7" presses Cell7's checkCell, while "16" finds no object and is only
					// logged.
					Levels.press("Cell" + Int32.Parse(words[0]), "checkCell");
				}else if(words.Length == 2 && words[0].Equals("wait")){
					Levels.wait(Single.Parse(words[1], CultureInfo.InvariantCulture));
				}else if(words.Length == 3 && words[0].Equals("opponent")){
					// The totals travel in the same "points penalties" text that sendPoints sends.
					PlayGamesPlatform.Instance.RealTime.deliverFromOpponent(Encoding.UTF8.GetBytes(words[1] + " " + words[2]));
				}else if(words.Length == 2){
					Levels.press(words[0], words[1]);
				}else{
					continue;
				}
			}catch(Exception e){
				Console.WriteLine(e.Message);
			}
			show();
		}
	}

	private static void show(){
		Console.WriteLine("== " + Application.loadedLevelName);
		if(GameObject.Find("GameManager") != null){
			Console.WriteLine(text("Number1") + " " + text("AndOr") + " " + text("Number2"));
			for(int i=0; i<16; i++){
				tk2dTextMesh cell = GameObject.Find("Cell" + i).GetComponent<tk2dTextMesh>();
				// Index, the cell's number right-aligned in four places, and a star when the cell
				// is green, for example " 3:  12* ".
				Console.Write(String.Format("{0,2}:{1,4}{2} ", i, cell.text, cell.color.Equals(Color.green) ? "*" : " "));
				if(i % 4 == 3){
					Console.WriteLine();
				}
			}
			foreach(string label in Levels.labels){
				// Find skips inactive objects, so the null check keeps text from failing on a
				// hidden label; AndOr is left out because it is already printed between the two
				// numbers.
				if(GameObject.Find(label) != null && text(label).Length > 0 && !label.Equals("AndOr")){
					Console.WriteLine(label + ": " + text(label));
				}
			}
			if(GameObject.Find("ResultWindow") != null){
				Console.WriteLine("result window, scale " + GameObject.Find("ResultWindow").transform.localScale.x.ToString("0.00"));
			}
		}else{
			Console.WriteLine("buttons: Menu quickMatch, Menu inviteFriend");
		}
		var realTime = PlayGamesPlatform.Instance.RealTime;
		for(; reportsShown < PlayGamesPlatform.Instance.reports.Count; reportsShown++){
			Console.WriteLine("Play Games: " + PlayGamesPlatform.Instance.reports[reportsShown]);
		}
		for(; messagesShown < realTime.sent.Count; messagesShown++){
			Console.WriteLine("sent to the room: " + Encoding.UTF8.GetString(realTime.sent[messagesShown]));
		}
	}

	private static string text(string name){
		return GameObject.Find(name).GetComponent<tk2dTextMesh>().text;
	}
}
