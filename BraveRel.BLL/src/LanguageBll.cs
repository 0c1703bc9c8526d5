/*
 * Looks up a language's display name by LanguageCode, reading from the given database key when one
 * is passed.
 */
using BraveRel.Model;
using BraveRel.DAL;
using BraveRel.Comm;
using BraveRel.Model.Enum;
namespace BraveRel.BLL
{
	/// <summary>
	///语言表
	/// </summary>
	public class LanguageBll : Language
  {            
    private BraveRel.DAL.Language languageDal;
    private string dbName = "";
    public LanguageBll()
    {
        languageDal = new BraveRel.DAL.Language();
    }
    public LanguageBll(string dbKey):base(dbKey)
    {
        dbName = dbKey;
        languageDal = new BraveRel.DAL.Language(dbName);
    }
      /// <summary>
      /// 根据Code获取语言名称
      /// </summary>
    public string GetName(LanguageCode code)
    {
        // The enum value cast to long serves as the row key.
        var lang = languageDal.GetModel((long)code);
        if (lang == null)
        {
            // When no row matches, the enum's description is returned instead of a stored title.
            return code.GetEnumDescription();
        }
        // Otherwise the TitleCN column is returned.
        return lang.TitleCN;
    }
  }
}
