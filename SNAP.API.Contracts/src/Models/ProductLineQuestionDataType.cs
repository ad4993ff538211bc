/*
 * Lists nine answer formats for product line questions; the trailing comments give each member's
 * implicit value, which reordering would change.
 */
namespace SNAP.API.Contracts.Models;

public enum ProductLineQuestionDataType
{
    YesNo,              //  0
    YesNoDefaultNo,     //  1
    YesNoDefaultYes,    //  2
    Date,               //  3
    Integer,            //  4
    RadioButton,        //  5
    DropDownList,       //  6
    ShortText,          //  7
    Text                //  8
}
