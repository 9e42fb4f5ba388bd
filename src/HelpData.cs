/// <summary>
/// Holds a help entry's number with its subject and description in three languages. The public
/// Subject and Descripion getters choose a variant by the GameManager language flags (simplified
/// Chinese, then traditional, else English) and pass it through BaseData.ConvertNewLine, so [/@]
/// markers become line breaks. The language variants are private and set only by the constructor.
/// </summary>
public class HelpData : BaseData {
	public HelpData() {}

	public HelpData(int number, 
	                string subjectCN, string subjectTW, string subjectEN,
	                string descripionCN, string descripionTW, string descripionEN) {
		Number = number;
		SubjectCN = subjectCN;
		SubjectTW = subjectTW;
		SubjectEN = subjectEN;
		
		DescripionCN = descripionCN;
		DescripionTW = descripionTW;
		DescripionEN = descripionEN;
	}

	public int Number {get;set;}
	
	private string SubjectCN {get;set;}
	private string SubjectTW {get;set;}
	private string SubjectEN {get;set;}
	public string Subject {
		get {
			if(GameManager.instance.isSimplifiedChinese())
				return ConvertNewLine(SubjectCN);
			else if(GameManager.instance.isTraditionalChinese())
				return ConvertNewLine(SubjectTW);
			else
				return ConvertNewLine(SubjectEN);
		}
	}
	
	
	private string DescripionCN {get;set;}
	private string DescripionTW {get;set;}
	private string DescripionEN {get;set;}
	public string Descripion {
		get {
			if(GameManager.instance.isSimplifiedChinese())
				return ConvertNewLine(DescripionCN);
			else if(GameManager.instance.isTraditionalChinese())
				return ConvertNewLine(DescripionTW);
			else
				return ConvertNewLine(DescripionEN);
        }
	}
}
