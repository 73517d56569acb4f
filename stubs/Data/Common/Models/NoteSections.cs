// Stand-in for the maker's data library (IVG.Data.Common.Models): the sections a candidate's notes
// are filed under (the note section key, QuesT in the data).

namespace IVG.Data.Common.Models;

public enum NoteSections
{
    OtherInformation = 9,
}
