/*
 * Reads and writes a line-based foam layout format and renders parsed layouts as ARGB pixel
 * arrays. ParseFoamFile opens the file twice. One pass collects header key/value lines up to the
 * first foam object type name. The second lazily yields one FoamFileItem per object line, with its
 * tokens, corner coordinates and one run-code line per row. Problems are recorded on items as
 * conditions rather than thrown, and ParsedFoamFile.Validate then adds conditions that span items.
 * Writing emits a header, a drawer line and a version line, then each item in the token layout
 * that parsing accepts.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace ToolControlOperations.FoamFiles
{
    public class FoamFileParser
    {
        /// <summary>
        /// Tokens recognised inside an item block. TOOL_BOX_ID and DRAWER lines are read and
        /// ignored, while the others fill FoamFileItem fields.
        /// </summary>
        private const string TOOL_BOX_ID_TOKEN = "TOOL_BOX_ID";
        private const string DRAWER_TOKEN = "DRAWER"; // deprecated token for DRAWER- notation

        private const string POSITION_TOKEN = "POSITION";
        private const string PARENT_POSITION_TOKEN = "PARENT_POSITION";
        private const string DESCRIPTION_TOKEN = "DESCRIPTION";
        private const string ULC_TOKEN = "ULC";
        private const string LRC_TOKEN = "LRC";

        public FoamFileParser() { }

        /// <summary>
        /// Errors in the file's content are recorded as conditions on the returned items and on the
        /// validation result rather than thrown.
        /// </summary>
        public static ParsedFoamFile ParseFoamFile(string foamFileName)
        {
            ParsedFoamFile parsedFoamFile = new ParsedFoamFile();

            // Both passes below open the file anew, so the item pass starts again at the top and
            // skips the header lines as unrecognised. ToList matters:
            // ReadFoamItemsFromStreamReader is an iterator, so it must finish before its stream is
            // disposed. The detected encoding goes to both readers, and a byte order mark still
            // takes precedence because detection from it is enabled.
            Encoding FoamEncoding = FileEncoding.GetFileEncoding(foamFileName);

            //parse header
            using (FileStream fStream = File.Open(foamFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (StreamReader foamStream = new StreamReader(fStream, FoamEncoding, true))
            parsedFoamFile.HeaderInfo = ReadFoamFileInfoFromStreamReader(foamStream);

            //parse items
            using (FileStream fStream = File.Open(foamFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (StreamReader foamStream = new StreamReader(fStream, FoamEncoding, true))
                parsedFoamFile.FoamItems = ReadFoamItemsFromStreamReader(foamStream).ToList();

            Log.Write(parsedFoamFile.HeaderInfo.LogInfo());
            Log.Write(parsedFoamFile.GetSummaryString());

            // The boolean result is discarded, so callers see the outcome only through the
            // conditions assigned to individual items.
            parsedFoamFile.Validate(); // cause it to recalculate validation conditions.

            return parsedFoamFile;
        }

        /// <summary>
        /// Creates the parent directory when the path has one. A bare file name has no directory
        /// part, so that step is skipped. File.Create overwrites any existing file.
        /// </summary>
        public static void WriteToFile(string foamFileName, int drawerNumber, ParsedFoamFile parsedFoamFile)
        {
            var directoryName = Path.GetDirectoryName(foamFileName);
            if (!string.IsNullOrEmpty(directoryName))
            {
                var directoryInfo = new DirectoryInfo(directoryName);
                if (!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                }
            }

            using (FileStream fStream = File.Create(foamFileName))
            using (StreamWriter foamStream = new StreamWriter(fStream, Encoding.UTF8))
            WriteToStreamWriter(foamStream, drawerNumber, parsedFoamFile);
        }

        /// <summary>
        /// Writes to a stream the caller owns. The writer is flushed by WriteToStreamWriter but
        /// never disposed, so the stream stays open for the caller.
        /// </summary>
        public void WriteFoamFile(Stream stream, int drawerNumber, ParsedFoamFile parsedFoamFile)
        {
            var sw = new StreamWriter(stream, Encoding.UTF8);
            WriteToStreamWriter(sw, drawerNumber, parsedFoamFile);
        }

        private static void WriteToStreamWriter(StreamWriter foamStream, int drawerNumber, ParsedFoamFile parsedFoamFile)
        {
            // A missing header is replaced on the passed-in object itself, so writing changes
            // parsedFoamFile.
            if (parsedFoamFile.HeaderInfo == null)
            {
                parsedFoamFile.HeaderInfo = new FoamFileInfo();
            }
            // For drawer 3, the header and blank line are followed by Drawer.s2.d3 and 96. Neither
            // starts an item when read back: the first is no type name, and the second is an
            // integer, which TryParseFoamObjectTypes rejects.
            foamStream.WriteLine(parsedFoamFile.HeaderInfo.LogInfo());
            //add blank line
            foamStream.WriteLine("");
            //write the S2 type
            foamStream.WriteLine(string.Format("Drawer.s2.d{0}", drawerNumber));
            //write version
            foamStream.WriteLine("96");

            //write the foam items
            if (parsedFoamFile.FoamItems != null)
            {
                foreach (FoamFileItem ffi in parsedFoamFile.FoamItems)
                {
                    WriteFoamItemToStreamWriter(ffi, foamStream, drawerNumber);
                }
            }
            // Pushes buffered text to the underlying stream. WriteFoamFile depends on this because
            // it never disposes its writer.
            foamStream.Flush();
        }

        /// <summary>
        /// Writes one item block in this order: a type and part number line, optional legacy
        /// TOOL_BOX_ID and DRAWER lines, position and description lines for tool types, the two
        /// corners, then one run-code line per row.
        /// </summary>
        private static void WriteFoamItemToStreamWriter(FoamFileItem foamItem, StreamWriter sw, int drawerNumber, bool includeLegacyInfo = false)
        {
            //First line is the foam object type and part number with a space between
            sw.WriteLine(string.Format("{0} {1}", foamItem.Type, foamItem.PartNumber));

            if (includeLegacyInfo)
            {
                if (foamItem.IsToolType())
                {
                    sw.WriteLine("TOOL_BOX_ID 100");
                }
                // For drawer 3 this writes DRAWER DRAWER-3, which the parser accepts and ignores.
                sw.WriteLine(string.Format("{0} {1}-{2}", DRAWER_TOKEN, DRAWER_TOKEN, drawerNumber));
            }

            // Tool type objects, i.e. S1 and S2
            if (foamItem.IsToolType())
            {
                // Written as S-n because the parser splits on the first dash, so POSITION S-12
                // reads back as 12.
                sw.WriteLine(string.Format("{0} S-{1}", POSITION_TOKEN, foamItem.SNumber));
                if (foamItem.ParentSNumber.HasValue)
                {
                    sw.WriteLine(string.Format("{0} S-{1}", PARENT_POSITION_TOKEN, foamItem.ParentSNumber.Value));
                }

                sw.WriteLine("DESCRIPTION " + foamItem.Description);
            }

            //Both Tool and non-tool types have a shape 
            //First the upper left corner
            sw.WriteLine(string.Format("{0} {1} {2}", ULC_TOKEN, foamItem.Silhouette.Ulc.X, foamItem.Silhouette.Ulc.Y));
            //...then the lower right 
            sw.WriteLine(string.Format("{0} {1} {2}", LRC_TOKEN, foamItem.Silhouette.Ulc.X + foamItem.Silhouette.Width - 1, foamItem.Silhouette.Ulc.Y + foamItem.Silhouette.Height - 1));

            //write the run codes
            foreach (var rows in foamItem.Silhouette.RunCodes)
            {
                // Each row line is the strip count followed by offset and length pairs, so strips
                // (0,4) and (7,2) give 2 0 4 7 2. The LRC written above is inclusive: ULC 10 20
                // with width 5 and height 3 gives LRC 14 22, which the parser turns back into
                // width 5 and height 3.
                var runCount = rows.Count().ToString();
                foreach (var segment in rows)
                {
                    runCount += string.Format(" {0} {1}", segment.Offset, segment.Length);
                }
                sw.WriteLine(runCount);
            }

        }

        /// <summary>
        /// Reads header lines until end of file or until a line's first word exactly matches a
        /// FoamObjectTypes name. This match is case-sensitive, unlike the item pass. A repeated
        /// known key overwrites the earlier value, so the last occurrence wins. Unknown keys are
        /// ignored.
        /// </summary>
        private static FoamFileInfo ReadFoamFileInfoFromStreamReader(StreamReader foamStream)
        {
            FoamFileInfo foamFileInfo = new FoamFileInfo();
            char[] space = new char[] { ' ' };

            //keep reading until we have read all the FoamFileInfo properties or until we hit one of the foam object types.
            //read the first line
            string currentLine;
            while ((currentLine = foamStream.ReadLine()) != null)
            {
                // Splitting into at most two parts keeps spaces inside the value, so KIT_NAME Main
                // Kit gives key KIT_NAME and value Main Kit.
                string[] tokens = currentLine.Split(space, 2);
                if (Enum.GetNames(typeof(FoamObjectTypes)).Contains(tokens[0]))
                {
                    break;
                }

                // A line with only a key and no space after it is skipped, leaving that field
                // unset.
                if (tokens.Length > 1)
                {
                    switch (tokens[0])
                    {
                        case "CUSTOMER":
                            foamFileInfo.CUSTOMER = tokens[1];
                            break;

                        case "GO_ORDER":
                            foamFileInfo.GO_ORDER = tokens[1];
                            break;

                        case "EQP_ORDER":
                            foamFileInfo.EQP_ORDER = tokens[1];
                            break;

                        case "STORAGE":
                            foamFileInfo.STORAGE = tokens[1];
                            break;

                        case "KIT_NAME":
                            foamFileInfo.KIT_NAME = tokens[1];
                            break;

                        case "VERSION":
                            foamFileInfo.VERSION = tokens[1];
                            break;
                    }
                }
            }
            return foamFileInfo;
        }

        /// <summary>
        /// Matches a type name in any letter case. Purely numeric tokens are refused even when they
        /// map to an enum value, so run-code rows and the version line never start an item.
        /// </summary>
        private static bool TryParseFoamObjectTypes(string token, out FoamObjectTypes objectType)
        {
            //TryParse automatically succeeds and returns the FIRST Type ("Undefined") if you pass in an integer
            return Enum.TryParse<FoamObjectTypes>(token, true, out objectType) && !int.TryParse(token, out var _);
        }

        /// <summary>
        /// An iterator, so items are produced as the caller enumerates and the reader must stay
        /// open until enumeration ends. When the outer loop tests currentLine, it always holds the
        /// next line not yet consumed. Every path that finishes an item has already read one line
        /// past it, so the next item's type line is not lost.
        /// </summary>
        private static IEnumerable<FoamFileItem> ReadFoamItemsFromStreamReader(StreamReader foamStream)
        {
            // One-based number of the line held in currentLine. It is stored on each item and
            // passed with each condition.
            int lineNumber = 0;
            char[] space = new char[] { ' ' };
            char[] dash = new char[] { '-' };

            // read until next foam item or the end of the file
            string currentLine = foamStream.ReadLine();
            lineNumber++;
            while (currentLine != null)
            {
                string[] tokens = currentLine.Split(space, 2);

                // Lines that do not start with a type name are skipped. This discards header
                // lines, the drawer and version lines, and anything left over from a broken item.
                if (!TryParseFoamObjectTypes(tokens[0], out var objectType))
                {
                    currentLine = foamStream.ReadLine();
                    lineNumber++;
                    continue;
                }

                // SNumber -1 means no POSITION has been read yet. A parsed position is a ushort,
                // so it can never be -1.
                FoamFileItem foamItem = new FoamFileItem()
                {
                    LineNumber = lineNumber,
                    Type = objectType,
                    SNumber = -1,
                    Silhouette = new SilData()
                };

                if (tokens.Length > 1)
                {
                    // The part number is the trimmed rest of the line after the first space.
                    // Without one, PartNumber keeps its default.
                    foamItem.PartNumber = tokens[1].Trim();
                }

                bool exitTokenParsing = false;
                //if there is a second element of currentLine it is the part number otherwise the first thing on a new line is a token or NULL.

                //we don't want to pass the current line after exiting this loop, it will be one of (null, a next foam item, an unrecognized token)
                while (!exitTokenParsing)
                {
                    // Each pass consumes one line. The loop ends at end of file, on a malformed or
                    // conflicting token, after any LRC line, or on a line that starts a new item
                    // or is an integer. In that last case the line stays in currentLine for the
                    // outer loop.
                    currentLine = foamStream.ReadLine();
                    lineNumber++;
                    if (currentLine == null)
                    {
                        //unexpected eof
                        exitTokenParsing = true;
                        // currentLine stays null here, so the outer loop ends once this item has
                        // been yielded.
                        foamItem.AssignCondition(FoamFileParseConditionTypes.ParsingError, lineNumber, "*Unexpected end of file");
                        continue;
                    }

                    tokens = currentLine.Split(space, 2);

                    ushort parsedShort;
                    ushort parsedX;
                    ushort parsedY;

                    switch (tokens[0])
                    {
                        // Legacy lines, such as those WriteFoamItemToStreamWriter can emit, are
                        // consumed without any effect or condition.
                        case TOOL_BOX_ID_TOKEN:
                            break;

                        case DRAWER_TOKEN:
                            break;

                        case POSITION_TOKEN: //Assigning a new SNumber
                                             //this token contains two elements separated by -
                            tokens = currentLine.Split(dash, 2);
                            // Splitting on the first dash yields the number after it, so POSITION
                            // S-12 gives 12. The text before the dash is not checked. A value
                            // outside 0 to 65535 fails to parse and records a condition.
                            if (tokens.Length < 2 || !ushort.TryParse(tokens[1], out parsedShort))
                            {
                                foamItem.AssignTokenParsingCondition(POSITION_TOKEN, lineNumber, currentLine);
                                exitTokenParsing = true;
                                break;
                            }

                            // A repeat with the same value only logs a warning. A different value
                            // records a duplicate condition and stops token parsing for this item.
                            if (foamItem.SNumber != -1) // Repeated Token
                            {
                                Log.Write(Log.Type.WARNING,
                                    $"Repeated {POSITION_TOKEN} token at line {lineNumber}");

                                // we could get a repeat with the tokens for DRAWER and POSITION with no ill effects
                                if (foamItem.SNumber != parsedShort)
                                {
                                    foamItem.AssignDuplicateTokenParsingCondition(POSITION_TOKEN, lineNumber, currentLine);
                                    exitTokenParsing = true;
                                }
                            }
                            else
                            {
                                foamItem.SNumber = parsedShort;
                            }

                            break;

                        case PARENT_POSITION_TOKEN:
                            //this token contains two elements separated by -
                            tokens = currentLine.Split(dash, 2);
                            if (tokens.Length < 2 || !ushort.TryParse(tokens[1], out parsedShort))
                            {
                                foamItem.AssignTokenParsingCondition(PARENT_POSITION_TOKEN, lineNumber, currentLine);
                                exitTokenParsing = true;
                                break;
                            }

                            // Same repeat rule as POSITION: equal values only warn, while
                            // differing values record a duplicate condition and stop parsing.
                            if (foamItem.ParentSNumber.HasValue)
                            {
                                Log.Write(Log.Type.WARNING,
                                    $"Repeated {PARENT_POSITION_TOKEN} token at line {lineNumber}");

                                if (foamItem.ParentSNumber.Value != parsedShort)
                                {
                                    foamItem.AssignDuplicateTokenParsingCondition(PARENT_POSITION_TOKEN, lineNumber, currentLine);
                                    exitTokenParsing = true;
                                }
                            }
                            else
                            {
                                foamItem.ParentSNumber = parsedShort;
                            }
                            break;

                        case DESCRIPTION_TOKEN:
                            // A DESCRIPTION line with no text gives an empty string, not null, so
                            // any later DESCRIPTION line counts as a repeat.
                            string parsedDescription = tokens.Length > 1 ? tokens[1].Trim() : string.Empty;
                            if (foamItem.Description != null)
                            {
                                Log.Write(Log.Type.WARNING,
                                    $"Repeated {DESCRIPTION_TOKEN} token at line {lineNumber}");

                                if (foamItem.Description != parsedDescription)
                                {
                                    foamItem.AssignDuplicateTokenParsingCondition(DESCRIPTION_TOKEN, lineNumber, currentLine);
                                    exitTokenParsing = true;
                                }
                            }
                            else
                            {
                                foamItem.Description = parsedDescription;
                            }
                            break;

                        case ULC_TOKEN:
                            // Splitting into three gives X 10 and Y 20 for ULC 10 20. Anything
                            // after the second number stays in tokens[2], so ULC 10 20 30 fails to
                            // parse.
                            tokens = currentLine.Split(space, 3);
                            if (tokens.Length < 3 || !ushort.TryParse(tokens[1], out parsedX)
                                || !ushort.TryParse(tokens[2], out parsedY))
                            {
                                foamItem.AssignTokenParsingCondition(ULC_TOKEN, lineNumber, currentLine);
                                exitTokenParsing = true;
                                break;
                            }

                            if (foamItem.Silhouette.Ulc != null)
                            {
                                Log.Write(Log.Type.WARNING,
                                    $"Repeated {ULC_TOKEN} token at line {lineNumber}");

                                if (foamItem.Silhouette.Ulc.X != parsedX || foamItem.Silhouette.Ulc.Y != parsedY)
                                {
                                    foamItem.AssignDuplicateTokenParsingCondition(ULC_TOKEN, lineNumber, currentLine);
                                    exitTokenParsing = true;
                                }
                            }
                            else
                            {
                                foamItem.Silhouette.Ulc = new XY(parsedX, parsedY);
                            }
                            break;

                        case LRC_TOKEN:
                            // Set first so that LRC ends token parsing for this item whether it
                            // parses, fails or conflicts, because the run-code rows follow it
                            // directly.
                            exitTokenParsing = true;
                            tokens = currentLine.Split(space, 3);
                            if (tokens.Length < 3 || !ushort.TryParse(tokens[1], out parsedX)
                                || !ushort.TryParse(tokens[2], out parsedY))
                            {
                                foamItem.AssignTokenParsingCondition(LRC_TOKEN, lineNumber, currentLine);
                                break;
                            }

                            if (foamItem.Silhouette.Ulc == null)
                            {
                                //ULC must come before LRC, so we have a parsing error
                                foamItem.AssignCondition(FoamFileParseConditionTypes.MissingToken, lineNumber, ULC_TOKEN, currentLine);
                                break;
                            }

                            // Corners are inclusive, so ULC 10 20 with LRC 14 22 gives width 5 and
                            // height 3.
                            var parsedWidth = parsedX - foamItem.Silhouette.Ulc.X + 1;
                            var parsedHeight = parsedY - foamItem.Silhouette.Ulc.Y + 1;

                            if (foamItem.Silhouette.Width != -1)
                            {
                                Log.Write(Log.Type.WARNING,
                                    $"Repeated {LRC_TOKEN} token at line {lineNumber}");

                                if (foamItem.Silhouette.Width != parsedWidth ||
                                    foamItem.Silhouette.Height != parsedHeight)
                                {
                                    foamItem.AssignDuplicateTokenParsingCondition(LRC_TOKEN, lineNumber, currentLine);
                                    exitTokenParsing = true;
                                }
                            }
                            else
                            {
                                foamItem.Silhouette.Width = parsedWidth;
                                foamItem.Silhouette.Height = parsedHeight;
                            }
                            break;

                        default:
                            //if it's the next foam object or even an integer we exit
                            if (TryParseFoamObjectTypes(tokens[0], out var _) || int.TryParse(tokens[0], out var _))
                            {
                                exitTokenParsing = true;
                            }
                            continue;
                    }
                }

                // Items that fail IsValidInfo get no run codes. currentLine still holds the line
                // that ended token parsing, so the outer loop examines it again.
                if (!foamItem.IsValidInfo())
                {
                    yield return foamItem;
                    continue;
                }

                //build the run codes, if any
                try
                {
                    // Reads one run-code line per row of Height. A missing line, a non-number or
                    // too few tokens throws and is caught below as a single RunCodeParsingError.
                    // Rows read before the failure stay in RunCodes.
                    foamItem.Silhouette.RunCodes = new List<List<Strip>>();
                    for (var row = 0; row < foamItem.Silhouette.Height; row++)
                    {
                        currentLine = foamStream.ReadLine();
                        lineNumber++;

                        if (currentLine == null)
                            throw new Exception("Unexpected end of file");

                        // Splits on every single space, so a double space yields an empty token
                        // and makes ushort.Parse throw.
                        tokens = currentLine.Split(space);
                        var tokenIndex = 0;
                        // The first number is the strip count, and each strip then takes an offset
                        // token and a length token. Tokens beyond the counted strips are ignored.
                        var stripCount = ushort.Parse(tokens[tokenIndex++]);
                        var thisRowStrips = new List<Strip>();
                        for (var stripIndex = 0; stripIndex < stripCount; stripIndex++)
                        {
                            var offset = ushort.Parse(tokens[tokenIndex++]);
                            var length = ushort.Parse(tokens[tokenIndex++]);
                            var nextStrip = new Strip(offset, length);
                            // A strip must end within the item's width: width 5 allows offset 3
                            // with length 2 (ending at 5) but not offset 4 with length 2. The
                            // first offending strip records a condition and ends that row early,
                            // keeping the strips before it. Later rows are still read.
                            if (nextStrip.Offset + nextStrip.Length > foamItem.Silhouette.Width)
                            {
                                string errorDescription = $"Width: {foamItem.Silhouette.Width}, Strip: {nextStrip.Offset} {nextStrip.Length}";
                                foamItem.AssignCondition(FoamFileParseConditionTypes.RunCodeExceedsWindow, lineNumber, errorDescription, currentLine);
                                break;
                            }
                            thisRowStrips.Add(nextStrip);
                        }
                        foamItem.Silhouette.RunCodes.Add(thisRowStrips);
                    }

                    //only need the last line read to match the next foameitemobject. This level wouldn't otherwise necessitate an extra
                    //line/extra read, but we're only seeing this on the last run code line, so this is necessary to break out of the outer
                    //loop to read the next foam file object. 
                    currentLine = foamStream.ReadLine();
                    lineNumber++;
                }
                catch (Exception strip_e)
                {
                    // The condition carries the text of the row being read when the exception
                    // occurred. The outer loop resumes from that line, and because it is numeric
                    // it is skipped.
                    foamItem.AssignCondition(FoamFileParseConditionTypes.RunCodeParsingError, lineNumber, strip_e.Message, currentLine);

                }
                // Every item reaching this point is yielded, valid or not, and callers read its
                // conditions.
                yield return foamItem;
            }
        }
    }

    /// <summary>
    /// Holds the parsed header and items, runs validation across items, and supplies
    /// AbstractImageArray with a pixel image of all silhouettes that is built lazily. mImagePixels,
    /// mWidth and mHeight act as one cache. The base starts with -1 sizes, and the overrides build
    /// the image on first use.
    /// </summary>
    public class ParsedFoamFile : AbstractImageArray
    {
        private int[] mImagePixels = null;
        private int mWidth = -1;
        private int mHeight = -1;

        public FoamFileInfo HeaderInfo;
        public List<FoamFileItem> FoamItems;

        public ParsedFoamFile()
            : base(-1, -1)
        { }

        /// <summary>
        /// Groups appear in order of first appearance, giving text such as Foam file contains 3
        /// Silhouette 1 Pallet with a trailing space.
        /// </summary>
        public string GetSummaryString()
        {
            if (FoamItems == null)
            {
                return "NULL foam items, cannot get summary string";
            }
            if (FoamItems.Count == 0)
            {
                return "Foam file contains no items";
            }

            // Group items by object type
            var sb = new StringBuilder("Foam file contains ");

            var objectGroups = FoamItems.GroupBy(x => x.Type);
            foreach (var group in objectGroups)
            {
                sb.Append($"{group.Count()} {group.Key.ToString()} ");
            }

            return sb.ToString();
        }

        //Runs all validations. Returns true or false. 
        public bool Validate()
        {
            // Both checks always run, so each assigns its conditions.
            return ValidUniquePositions() & ValidPalletData();
        }

        /// <summary>
        /// Positions used in foam files must be unique 
        /// </summary>
        /// <returns></returns>
        private bool ValidUniquePositions()
        {
            var validity = true;
            // Only tool-type items take part. Every item that shares an SNumber gets a
            // DuplicatePositionCode condition listing all their part numbers. Tool items that
            // never had a POSITION all share -1, so they are grouped together too.
            var groupedfoamItems = FoamItems.Where(fi => fi.IsToolType()).GroupBy(fi => fi.SNumber);
            foreach (var itemGroup in groupedfoamItems)
            {
                if (itemGroup.Count() > 1)
                {
                    var notUnique = $"S-{itemGroup.Key} {ToolControlSystem.LocalizedText.GUIStrings.NotUnique}: {string.Join(",", itemGroup.Select(g => g.PartNumber))}";

                    validity = false;
                    foreach (var child in itemGroup)
                    {
                        child.AssignCondition(FoamFileParseConditionTypes.DuplicatePositionCode, child.LineNumber, notUnique);
                    }
                }
            }

            return validity;
        }

        /// <summary>
        /// pallets must not be empty and pallet children must be completely inscribed within the corresponding pallet. 
        /// </summary>
        /// <returns></returns>
        private bool ValidPalletData()
        {
            var validity = true;
            //Every child of a PALLET, must actually refer to a pallet
            var pallets = FoamItems.Where(i => i.Type == FoamObjectTypes.Pallet);
            var silhouetteFoamFileItems = FoamItems.Where(i => i.Type == FoamObjectTypes.Silhouette);
            // A silhouette's parent must be an item that is a pallet and has that SNumber. A
            // parent that names another silhouette's position gives ParentIdNotAPallet.
            foreach (var child in silhouetteFoamFileItems.Where(i => i.ParentSNumber != null))
            {
                if (!FoamItems.Any(i => i.SNumber == child.ParentSNumber.Value && i.Type == FoamObjectTypes.Pallet))
                {
                    validity = false;
                    child.AssignCondition(FoamFileParseConditionTypes.ParentIdNotAPallet, child.LineNumber, string.Empty);
                }
            }

            foreach (var pallet in pallets)
            {
                // Children are matched by ParentSNumber across all items, not only silhouettes. A
                // pallet that no item names as parent gets PalletContainsNoChildren.
                var childrenOfPallet = FoamItems.Where(i => i.ParentSNumber == pallet.SNumber);
                if (childrenOfPallet.Count() == 0)
                {
                    validity = false;
                    pallet.AssignCondition(FoamFileParseConditionTypes.PalletContainsNoChildren, pallet.LineNumber, string.Empty);
                }

                // All items with same parent must fit inside the pallet
                foreach (var child in childrenOfPallet)
                {
                    // A child passes when its bounding rectangle lies within the pallet's. If it
                    // does not, the child still passes when its run codes fall within the pallet.
                    // Failing both sets the result to false.
                    if (!child.Silhouette.IsRectangleCompletelyBoundByItemRectangle(pallet.Silhouette))
                    {
                        // the rectangle might not fit, but maybe the actual run codes are bound to the container
                        if (!child.Silhouette.IsRunCodesWithinRectangle(pallet.Silhouette))
                        {
                            validity = false;
                        }
                    }
                }

                //And no items without the pallet as parent can lie inside the given pallets rectangle
                foreach (var nonChild in silhouetteFoamFileItems.Where(x => x.ParentSNumber != pallet.SNumber))
                {
                    // Any silhouette that is not parented to this pallet but has a rectangle
                    // wholly inside it sets the result to false.
                    if (nonChild.Silhouette.IsRectangleCompletelyBoundByItemRectangle(pallet.Silhouette))
                    {
                        validity = false;
                    }
                }
            }
            return validity;
        }

        /// <summary>
        /// Must be called after FoamItems or their silhouettes change. Otherwise Width, Height and
        /// GetArgbPixels keep serving the cached image.
        /// </summary>
        public void InvalidatePixels()
        {
            mImagePixels = null;
            mHeight = -1;
            mWidth = -1;
        }

        protected override int[] GetArgbPixels()
        {
            if (mImagePixels == null)
                mImagePixels = ToImageArray();
            return mImagePixels;
        }

        /// <summary>
        /// Builds the image before answering, because only ToImageArray sets mWidth and mHeight.
        /// </summary>
        public override int Width
        {
            get
            {
                if (mImagePixels == null)
                    mImagePixels = ToImageArray();
                return mWidth;
            }
        }

        public override int Height
        {
            get
            {
                if (mImagePixels == null)
                    mImagePixels = ToImageArray();

                return mHeight;
            }
        }
        /// <summary>
        /// The image spans the largest ULC.X plus width and the largest ULC.Y plus height. For
        /// example, items at ULC 0 0 sized 5x3 and at ULC 10 2 sized 4x4 give a 14 by 6 image.
        /// Pixels are stored row by row, at index y times width plus x.
        /// </summary>
        private int[] ToImageArray()
        {
            // With no items, this returns a fixed-size array and leaves mWidth and mHeight as they
            // were.
            if (FoamItems == null || FoamItems.Count == 0)
            {
                return new int[256];
            }

            //get the maximum width and height
            // Image size covers the furthest right and bottom silhouette edge so every item fits.
            var width = FoamItems.Max(fi => fi.Silhouette.Ulc.X + fi.Silhouette.Width);
            var height = FoamItems.Max(fi => fi.Silhouette.Ulc.Y + fi.Silhouette.Height);

            mWidth = width;
            mHeight = height;

            //construct array filled with background color
            var image = new int[width * height];

            var backgroundColor = Color.Blue.ToArgb();
            var palletColor = Color.Yellow.ToArgb();
            var s1Color = Color.Orange.ToArgb();
            var s2NotAttachedColor = Color.Black.ToArgb();
            var s2AttachedColor = Color.Purple.ToArgb();

            for (var i = 0; i < image.Length; ++i)
            {
                image[i] = backgroundColor;
            }

            // Draw pallets then tool
            foreach (var foamItem in FoamItems.Where(fi => !fi.IsToolType()))
            {
                // Non-tool items are painted first, so tool items drawn afterwards cover them
                // wherever they overlap.
                PaintItemIntoImageArray(image, foamItem.Silhouette, width, palletColor);
            }

            foreach (var foamItem in FoamItems.Where(fi => fi.IsToolType()))
            {
                int color;
                if (foamItem.Type == FoamObjectTypes.Pallet)
                {
                    color = s1Color;
                }
                else
                {
                    // Tool items with a parent position are drawn in one colour, and those without
                    // a parent in another.
                    color = foamItem.ParentSNumber.HasValue ? s2AttachedColor : s2NotAttachedColor;
                }
                PaintItemIntoImageArray(image, foamItem.Silhouette, width, color);
            }
            return image;
        }

        private void PaintItemIntoImageArray(int[] imageArray, SilData sil, int widthImageArray, int colorARGB)
        {
            // Starts at the item's ULC pixel and moves down one image row per run-code row. Each
            // strip paints Length pixels starting at ULC.X plus Offset. With image width 14 and
            // ULC 10 2, row 0 starts at index 38 and row 1 at 52.
            var rowStartIndex = sil.Ulc.Y * widthImageArray + sil.Ulc.X;
            foreach (var segmentList in sil.RunCodes)
            {
                if (rowStartIndex >= 0)
                {
                    foreach (var segment in segmentList)
                    {
                        var pixelIndex = rowStartIndex + segment.Offset;
                        for (var j = 0; j < segment.Length; j++)
                        {
                            imageArray[pixelIndex++] = colorARGB;
                        }
                    }
                }
                rowStartIndex += widthImageArray;
            }
        }
    }
}
