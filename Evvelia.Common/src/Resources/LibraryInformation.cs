/*
 * Holds a library's long and short name variants plus an id and a sort rank, and picks the current
 * name by using NamingScheme's integer value as an index into each list.
 */
using System;
using System.Collections.Generic;
using Evvelia.Common.Types;

namespace Evvelia.Common.Resources
  {
  public class LibraryInformation
    {
    #region Fields (5)

    private List<String> libraryLongName;
    private List<String> libraryShortName;
    private Byte libraryId;
    private Int32 sortRank;
    private BookNamingScheme namingScheme;

    #endregion Fields

    #region Constructors (1)

    public LibraryInformation(LibraryId id, List<String> longName, List<String> shortName, Int32 sortRank)
      {
      // The lists are stored by reference, so later changes by the caller show through these
      // properties.
      libraryLongName = longName;
      libraryShortName = shortName;
      libraryId = (Byte)id;
      this.sortRank = sortRank;
      }

    #endregion Constructors

    #region Properties (5)

    public List<String> LongNameList { get { return libraryLongName; } }

    public List<String> ShortNameList { get { return libraryShortName; } }

    public BookNamingScheme NamingScheme { get { return namingScheme; } set { namingScheme = value; } }

    public Byte LibraryId { get { return libraryId; } set { libraryId = value; } }

    public Int32 SortRank { get { return sortRank; } set { sortRank = value; } }

    #endregion Properties
    #region Work Only Properties (2)

    /// <summary>
    /// The constructor does not set NamingScheme, so until it is assigned it holds the enum's zero
    /// value and index 0 is used. A list shorter than the index throws ArgumentOutOfRangeException.
    /// </summary>
    public String LibraryLongName { get { return libraryLongName[(int)NamingScheme]; } }

    public String LibraryShortName { get { return libraryShortName[(int)NamingScheme]; } }
    #endregion Work Only Properties
    }
  }
