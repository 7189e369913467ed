/*
 * Plain data for parsed questions. Each question holds four answer strings and per-answer
 * visibility flags that start visible, and a list type groups the questions.
 */
using System.Collections.Generic;

public class QuestionEntity {
	public int code;
	public int level;
	public string question;
	public string audio;
	public AnswerType rightAnswer;
	public string[] answers = new string[4];
	public bool[] visibleAnswers = new bool[4] {true, true, true, true};
 }
 
 public class QuestionListEntity {
	public List<QuestionEntity> questions = new List<QuestionEntity>();
}
