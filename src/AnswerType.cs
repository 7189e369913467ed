/// <summary>
/// Answer choice, with None as zero and A to D numbered 1 to 4.
/// </summary>
public enum AnswerType 
{ 
	None = 0, 
	A = 1,
	B = 2,
	C = 3,
	D = 4
}
