/*
 * Lists twelve answer formats an inquiry question can take, three of them built from
 * comma-delimited choices.
 */
namespace SNAP.API.Contracts.Models.Inquiry;

public enum InquiryQuestionDataType
{
    /// <summary>
    /// Trailing comments record each member's implicit value, so inserting or reordering members
    /// shifts them and the comments must be kept in step.
    /// </summary>
    YesNoRadioButtons,              //  0
    RadioButtonsOfCommaDelimitedChoices,    //  1
    DropDownListOfCommaDelimitedChoices,    //  2
    CheckboxesOfCommaDelimitedChoices,      //  3
    Integer,                        //  4
    Money,                          //  5
    Date,                           //  6
    DateAndTime,                    //  7
    Time,                           //  8
    ShortText,                      //  9
    FullLineText,                   //  10
    MultiLineText                   //  11
}
