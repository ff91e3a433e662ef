/*
 * Turns the plain education text of a resume into a list of TWork entries, one per school, using
 * the resume HTML only as a source of school names. It first collects up to six school names from
 * the title attribute of school-name spans, and stops at the first span found after the
 * project-experience heading. It then cuts the education text into entries, one per pass, by
 * looking for where the next entry starts: a marker, the next collected school name, a degree word
 * or a date range. Each entry gets its begin and end dates, school, degree, major and full-time
 * flag. Results go into the alEducation field, which is replaced on each call and is also the
 * return value.
 */
using System.Text.RegularExpressions;
using System;
using System.Collections;

namespace PribeTor
{
	public partial class FlagFoxmailResumeAnanly
    {
        /// <summary>
        /// blNewLiepin is a value parameter, so setting it inside the method does not reach the
        /// caller. filename is only checked for being blank or for a .doc or .pdf extension, and
        /// that check decides the fallback when no entry boundary can be found.
        /// </summary>
        public ArrayList GetEducationalExperienceForLiepinEnglish(String sourceHtml, String strEducations, Int32 iHrLogin, Boolean blNewLiepin, string filename)
		{			
			// regex, match and gc are reused by every search below. gc always holds the groups of
			// the most recently run regex, so each later check depends on which pattern ran last.
			Regex regex = null;
			Match match = null;
			GroupCollection gc = null;
			GetBaseInfo gb = new GetBaseInfo();
            ClearHtml ch = new ClearHtml();
			String strEducation = "";
			String flag = "";
			int i;
			
			try
			{
				// alCompany holds the school names in page order. Entry number ij (1-based) is
				// paired with alCompany[ij-1], and alCompany[ij], the following school, serves as
				// the boundary that ends entry ij.
				ArrayList alCompany = new ArrayList();
				// Double newlines are parked under a placeholder so that the single newlines can
				// be removed next without losing paragraph breaks. The highlight font and bare
				// span tags and the two attribute fragments are stripped so that the school-name
				// tag is left in the exact form the regex below expects.
				String s = sourceHtml.Replace(" data-mz-company-color", "").Replace(" bello-display-none", "").Replace("\n\n", "$$$$$$$$").Replace("<font color=\"#FF7C2D\">", "").Replace("<font color=\"#FF7C2D\" style=\"color: rgb(255, 124, 45);\">", "").Replace("</font>", "").Replace("&amp;", "&").Replace("<span>", "").Replace("</span>", "");
                s = s.Replace("\n", "").Replace("$$$$$$$$", "\n\n");                

				// abc caps the scan at six passes, so at most six school names are collected. A
				// pass that finds no span changes nothing, but it still counts.
				int abc = 0;
				
				while(true)
				{
					abc++;
					if(abc > 6)
						break;
					
                    // Matches the opening tag of a school-name span whose title holds only CJK,
                    // Latin letters, digits and the listed punctuation. A span whose title has any
                    // other character is not matched, and the search moves on to the next span
                    // that fits.
                    regex = new Regex("\\<span\\ class=\"school-name ellipsis resume-inner-html-2-string\"\\ title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\ \\+’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*【】［］〈〉]+\"\\>");
                    //<span\ class=\"school-name ellipsis resume-inner-html-2-string\"\ title=\"[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\ +’—、\,\.&·\:：＞，。\|；《》●\*【】［］〈〉]+\">
					match = regex.Match(s);
					gc = match.Groups;					
					if(gc[0].Value != "")
					{						
						// Finds the project-experience heading in what is left of s. It tries the
						// h3 form first, then the text between tags, then the bare word. Spans
						// that come after the heading belong to project entries, so they end the
						// scan.
						int iii = s.IndexOf("<h3>项目经历<i");						
						if(iii < 0)
						{
							iii = s.IndexOf(">项目经历<");
						}
						if(iii < 0)
						{
							iii = s.IndexOf("项目经历");
							// In the new layout, a first occurrence followed by a full- or
							// half-width colon is read as a field label rather than the heading.
							// In that case iii becomes 0, so no cutoff applies.
							if(blNewLiepin && iii > 0)
							{
								int iii1 = s.IndexOf("项目经历：");
								if(iii == iii1)
								{
									iii = 0;
								}else
								{
									 iii1 = s.IndexOf("项目经历:");
									if(iii == iii1)
									{
										iii = 0;
									}
								}
							}
						}
						// iii is found again on the shortened s in every pass, so both positions
						// in this check always refer to the same string.
						if(iii > 0 && gc[0].Index > iii)
							break;
                        // Drops everything up to and including the tag's "<", so the next pass
                        // finds the following span.
                        s = s.Substring(gc[0].Index + 1, s.Length - gc[0].Index - 1);
						//选择学习学校						
						String str = gc[0].Value;
                        // Pulls title="..." out of the matched tag. Stripping title= and the
                        // quotes then leaves the bare school name.
                        regex = new Regex("title=\"[\\u4e00-\\u9fa5a-zA-Z（）\\(\\)〔〕－\\-\\/0-9\\+\\ ’—、\\,\\.\\&·\\:：＞，。\\|；《》●\\*【】［］〈〉]+\"");
                        //title=\"[\u4e00-\u9fa5a-zA-Z（）\(\)〔〕－\-\/0-9\+\ ’—、\,\.&·\:：＞，。\|；《》●\*【】［］〈〉]+\"
						match = regex.Match(str);
						gc = match.Groups;
						if(gc[0].Value != "")
						{
							alCompany.Add(gc[0].Value.Replace("title=", "").Replace("\"", ""));
							// Once a school span is found, the rest of the call treats the page as
							// the new layout. That lets the whole-remainder fallback apply when no
							// boundary is found later.
							blNewLiepin = true;
						}
					}				
				}
				
				strEducation = strEducations;				
				// alEducation is a field. Because it is replaced here, a list returned by an
				// earlier call is not modified. If an exception happens before this line, the
				// outer catch returns whatever the field held before.
				alEducation = new ArrayList();
				// ij numbers the entries. Once it passes ten, the loop ends and any text still
				// left is dropped.
				int ij = 0;
				
				while(strEducation.Length > 0)
				{
					try
					{
						ij++;
						if(ij > 10)
							break;
						if(strEducation.Trim() != "")
						{
							strEducation = strEducation.Trim();
							// Removes one leading separator or bullet character from the listed
							// set; only one character is removed per pass.
							if(strEducation.Trim().IndexOf("：") == 0 || strEducation.Trim().IndexOf(":") == 0 || strEducation.Trim().IndexOf("★") == 0 || strEducation.Trim().IndexOf("◆") == 0 || strEducation.Trim().IndexOf("u") == 0 || strEducation.Trim().IndexOf("ü") == 0)
							{
								strEducation = strEducation.Substring(1, strEducation.Length-1);
							}
						}
						
						// eiTemp collects this entry's fields and is added to the result only if a
						// school name ends up set.
						ArrayList alEmail = new ArrayList();                        
						TWork eiTemp = new TWork();                       
						String strFlag = "是否统招：";						
						String myString = "";
						// Every boundary search runs on the text without its first character, so a
						// marker at the very start of the current entry is not taken as the start
						// of the next one. blsss true means the cut keeps seven characters from
						// the marker's position, so the answer that follows this marker stays in
						// the entry. Reading GetMatchIndex's result as the match start k: the
						// five-character marker then occupies k+1..k+5, and the answer character
						// sits at k+6.
						int iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
                        Boolean blsss = true;

						if(iIndex < 0)
						{
							// The next school name is found with IndexOf on the shortened text.
							// Example with names ABC and DEF, ij=1, and text "ABC 2010.09-2014.06
							// Bachelor DEF 2014.09-2016.06": DEF is at 28 in the shortened text,
							// so the entry becomes "ABC 2010.09-2014.06 Bachelor " and the rest
							// starts at "DEF".
							if(alCompany.Count > 0 && alCompany.Count > ij)
							{								
								strFlag = alCompany[ij].ToString();
								iIndex = strEducation.Substring(1, strEducation.Length - 1).IndexOf(strFlag);
                                if(iIndex > 0)
                                    blsss = false;
							}						
						}
						if(iIndex < 0)
						{
							// If the text before the tag already holds two date ranges, a cut here
							// would merge two entries, so the tag is rejected. Adding 8 moves the
							// cut onto the tag's last character, so the tag stays with this entry:
							// a tag starting at k in the shortened text spans k+1..k+8.
							strFlag = "统招211985";							
							iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
                            if (iIndex > 0)
                            {
                                string tmp = strEducation.Substring(0, iIndex + 5);
                                if (Regex.Matches(tmp, @"[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}").Count > 1)
                                    iIndex = -1;
                            }
                            if (iIndex > 0)
                            {
                                iIndex = iIndex + 8;
                                blsss = false;
                            }                            
						}
						if(iIndex < 0)
						{
							// Same rule for the tag with its two numbers in the other order.
							strFlag = "统招985211";							
							iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
                            if (iIndex > 0)
                            {
                                string tmp = strEducation.Substring(0, iIndex + 5);
                                if (Regex.Matches(tmp, @"[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}").Count > 1)
                                    iIndex = -1;
                            }
                            if (iIndex > 0)
                            {
                                iIndex = iIndex + 8;
                                blsss = false;
                            }
						}
						if(iIndex < 0)
						{
							// The same check for this four-character marker. Adding 4 again makes
							// the marker's last character the end of the entry.
							strFlag = "大学协会";							
							iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);							
                            if (iIndex > 0)
                            {
                                string tmp = strEducation.Substring(0, iIndex + 2);
                                if (Regex.Matches(tmp, @"[0-9]{4}.[0-9]{2}-[0-9]{4}.[0-9]{2}").Count > 1)
                                    iIndex = -1;
                            }
                            if (iIndex > 0)
                            {
                                iIndex = iIndex + 4;
                                blsss = false;
                            }
						}
						if(iIndex < 0)
						{
							// Only tried when the text does not start with a 1 or 2, which rules
							// out text that begins with a year. SchoolCityIndex may set iIndex
							// through its ref argument.
							if(strEducation.Length > 2 && strEducation.IndexOf("1") != 0 && strEducation.IndexOf("2") != 0)
							{
								SchoolCityIndex(strEducation.Substring(1, strEducation.Length - 1), ref iIndex);
								if(iIndex < 0)
								{
                                    // 9999999 is a sentinel. It is not negative, so it blocks the
                                    // date-pattern search below, and it is turned back into -1
                                    // before the cut, so the whole remainder becomes one entry.
                                    if (blNewLiepin)
									    iIndex = 9999999;
								}
                                // With no filename, a single hyphen or none at all means at most
                                // one date range is left. IndexOf equals LastIndexOf in both
                                // cases, so the remainder is kept as one entry.
                                if (iIndex < 0 && filename == "" && strEducation.IndexOf("-") == strEducation.LastIndexOf("-") )
                                {
                                    iIndex = 9999999;
                                }
                                if (iIndex > 0)
                                {
                                    blsss = false;
                                }
                                else if (filename.ToLower().IndexOf(".doc") > 0 || filename.ToLower().IndexOf(".pdf") > 0)
                                {
                                    iIndex = 9999999;
                                }                                
                                else if ((strEducation.IndexOf("（") > 0 && strEducation.IndexOf("）") > 0) || filename.Trim() == "")
                                {
                                    iIndex = strEducation.IndexOf("211");
                                    if (iIndex > 0)
                                    {
                                        iIndex = iIndex + 2;
                                        if (iIndex + 2 > strEducation.Length)
                                        {

                                            if (strEducation.LastIndexOf("-") < strEducation.IndexOf("-"))
                                            {
                                                iIndex = 9999999;
                                            }
                                            else
                                            {
                                                iIndex = -1;
                                            }
                                        }
                                        else
                                            blsss = false; //解决：【统招211】，统招后缺少时间纠正
                                    }
                                    else
                                    {
                                        iIndex = strEducation.IndexOf("985");
                                        if (iIndex > 0)
                                        {
                                            iIndex = iIndex + 2;
                                            if (iIndex + 2 > strEducation.Length)
                                            {
                                                if (strEducation.LastIndexOf("-") < strEducation.IndexOf("-"))
                                                {
                                                    iIndex = 9999999;
                                                }
                                                else
                                                {
                                                    iIndex = -1;
                                                }
                                            }
                                            else
                                                blsss = false;
                                        }
                                        else
                                        {
                                            iIndex = strEducation.IndexOf("统招");

                                            if (iIndex > 0)
                                            {
                                                iIndex = iIndex + 1;
                                                if (iIndex + 2 > strEducation.Length)
                                                {
                                                    if (strEducation.LastIndexOf("-") < strEducation.IndexOf("-"))
                                                    {
                                                        iIndex = 9999999;
                                                    }
                                                    else
                                                    {
                                                        iIndex = -1;
                                                    }
                                                }
                                                else
                                                    blsss = false;
                                            }
                                        }
                                    }

                                }
							}
						}
						// This last resort runs only when the text has no full-width brackets and
						// nothing has matched so far. It first tries a degree word (only when the
						// text starts with a non-digit), then a fixed list of date forms in order.
						// A date hit cuts just before that date, so the next entry starts with its
						// own dates.
						if((strEducation.IndexOf("（") < 0 && strEducation.IndexOf("）") < 0) && iIndex < 0)
						{
							if(iIndex < 0)
							{
                                blsss = false;
                                if (strEducation.Trim().Length > 2 && !GetBaseInfo.IsNum(strEducation.Trim().Substring(0, 1)))
                                {
                                    String s1 = "";
                                    iIndex = GetEducationalExperienceInfoEducationIndex(strEducation, ref s1);
                                    if (iIndex > 0)
                                    {
                                        // Moves the cut to the end of the degree word s1, so the
                                        // word stays with this entry.
                                        iIndex = iIndex + s1.Length - 1;
                                    }
                                }
							}
							if(iIndex < 0)
							{
								// The forms run from narrow to broad, and the first one that
								// matches wins. A later form is never tried once an earlier one
								// has hit, even if the later one would fit better.
								strFlag = "[0-9]{4}\\.[0-9]{1,2}\\-";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}[\\/\\.]{1}[0-9]{1,2}\\-";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}\\/[0-9]{1,2}\\-";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}年[0-9]{1,2}月\\-";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}年[0-9]{1,2}月–";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}年[0-9]{1,2}月至";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}年[\\-]{2,3}";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}\\.[0-9]{1,2}[～\\-—–~]{1,2}";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
							if(iIndex < 0)
							{
								strFlag = "[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}到";							
								iIndex = gb.GetMatchIndex(strFlag, strEducation.Substring(1, strEducation.Length - 1), ref myString);
							}
						}
                        // Turns the sentinel back into "no cut", so the branch below takes the
                        // whole remainder as this entry.
                        if (iIndex == 9999999)
                            iIndex = -1;
						String strE = "";
						// strE gets characters 0..iIndex, or 0..iIndex+6 when blsss is set, and
						// the text after that is left for the next pass. When the cut point
						// reaches the last character, the whole remainder is this entry and
						// strEducation becomes "", which ends the loop.
						if(iIndex > 0)
						{
							if(strEducation.Length > iIndex + 1)
							{				
								if(iIndex + 1 <= strEducation.Length)
									strE = strEducation.Substring(0, iIndex + 1);
								if(strEducation.Length >= iIndex + 7)
                                {
                                    if (blsss == true)
                                        strE = strEducation.Substring(0, iIndex + 7);									
                                }
								if(blsss == true)
								{                                    
									// When blsss is set but fewer than seven characters remain
									// from iIndex, nothing is left for the next pass. strE then
									// keeps only the first iIndex+1 characters.
									if(strEducation.Length - iIndex - 7 > 0)
										strEducation = strEducation.Substring(iIndex + 7, strEducation.Length - iIndex - 7);
									else
										strEducation = "";                                   
								}
								else
								{
									strEducation = strEducation.Substring(iIndex + 1, strEducation.Length - iIndex - 1);
								}
							}
							else
							{						
								strE = strEducation;						
								strEducation = "";												
							}
						}
						else
						{
							strE = strEducation;	
							strEducation = "";
						}						
						// flg marks a match of the broad numeric range form. In that form the
						// first hyphen may sit inside the start date, so the split below must find
						// the real separator.
						int flg = 0;
						// Open-ended ranges, ending in 至今 or 现在, are tried first, from specific
						// forms to generic ones. Because gc keeps the last attempted match, an
						// empty gc[0] after this cascade means the entry has no open range.
						regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-至今");
						match = regex.Match(strE);
						gc = match.Groups;
						if(gc[0].Value == "")
						{
							regex = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-至今");
							match = regex.Match(strE);
							gc = match.Groups;
							if(gc[0].Value == "")
							{
                                regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-至今");
								match = regex.Match(strE);
								gc = match.Groups;
								if(gc[0].Value == "")
								{
                                    regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-至今");
									match = regex.Match(strE);
									gc = match.Groups;
									if(gc[0].Value == "")
									{
										regex = new Regex("[0-9]{4}\\.[0-9]{1,2}–至今");
										match = regex.Match(strE);
										gc = match.Groups;
										if(gc[0].Value == "")
										{
											regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-至今");
											match = regex.Match(strE);
											gc = match.Groups;
											if(gc[0].Value == "")
											{
												regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
												match = regex.Match(strE);
												gc = match.Groups;
												if(gc[0].Value == "")
												{
													regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—至今");
													match = regex.Match(strE);
													gc = match.Groups;
													if(gc[0].Value == "")
													{
														regex = new Regex("[0-9]{4}年[0-9]{1,2}月–至今");
														match = regex.Match(strE);
														gc = match.Groups;
														if(gc[0].Value == "")
														{
															regex = new Regex("[0-9]{4}年[0-9]{1,2}月—至今");
															match = regex.Match(strE);
															gc = match.Groups;
															if(gc[0].Value == "")
															{
																regex = new Regex("[0-9]{4}年[0-9]{1,2}月——至今");
																match = regex.Match(strE);
																gc = match.Groups;
																if(gc[0].Value == "")
																{
																	regex = new Regex("[0-9]{4}年[0-9]{1,2}月至今");
																	match = regex.Match(strE);
																	gc = match.Groups;
																	if(gc[0].Value == "")
																	{
																		regex = new Regex("[0-9]{4}年[\\-]{2,3}至今");
																		match = regex.Match(strE);
																		gc = match.Groups;
																		if(gc[0].Value == "")
																		{
																			regex = new Regex("[0-9]{4}[\\-]{1,2}至今");
																			match = regex.Match(strE);
																			gc = match.Groups;
																			if(gc[0].Value == "")
																			{
																				regex = new Regex("[0-9]{4}\\.[0-9]{1,2}~至今");
																				match = regex.Match(strE);
																				gc = match.Groups;
																				if(gc[0].Value == "")
																				{
                                                                                    regex = new Regex("[0-9]{4}\\.[0-9]{1,2}~现在");
																					match = regex.Match(strE);
																					gc = match.Groups;
																					if(gc[0].Value == "")
																					{
																						regex = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}至今");
																						match = regex.Match(strE);
																						gc = match.Groups;
																						if(gc[0].Value == "")
																						{
																							regex = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}至今");
																							match = regex.Match(strE);
																							gc = match.Groups;
																							if(gc[0].Value == "")
																							{
																								regex = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}至今");
																								match = regex.Match(strE);
																								gc = match.Groups;
																								if(gc[0].Value == "")
																								{                                                                                                    
                                                                                                    regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
																									match = regex.Match(strE);
																									gc = match.Groups;
																									if(gc[0].Value == "")
																									{
																										regex = new Regex("[0-9]{4}[～\\-—–~\\.]{1,2}[0-9]{1,2}[～\\-—–~\\.]{1,2}至今");
																										match = regex.Match(strE);
																										gc = match.Groups;
																										if(gc[0].Value == "")
																										{
																											regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}至今");
																											match = regex.Match(strE);
																											gc = match.Groups;
																										}
																									}
																								}
																							}
																							
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}																								
												}
											}
											
										}
									}
								}
							}
						}
						String str1 = "";
						// Closed ranges are tried only when no open range matched. One form runs
						// on strE with its spaces removed, so the Index of that match refers to
						// the compacted text.
						if(gc[0].Value == "")
						{
							regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-\\-[0-9]{4}年[0-9]{1,2}月");
							match = regex.Match(strE);
							gc = match.Groups;
							if(gc[0].Value == "")
							{
								regex = new Regex("[0-9]{4}\\.[0-9]{1,2}\\-[0-9]{4}\\.[0-9]{1,2}");
								match = regex.Match(strE.Replace(" ", ""));
								gc = match.Groups;
								if(gc[0].Value == "")
								{
                                    regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-\\-[0-9]{4}\\/[0-9]{1,2}");
									match = regex.Match(strE);
									gc = match.Groups;
									if(gc[0].Value == "")
									{
                                        regex = new Regex("[0-9]{4}\\/[0-9]{1,2}\\-[0-9]{4}\\/[0-9]{1,2}");
										match = regex.Match(strE);
										gc = match.Groups;
										if(gc[0].Value == "")
										{
											regex = new Regex("[0-9]{4}年[0-9]{1,2}月\\-[0-9]{4}年[0-9]{1,2}月");
											match = regex.Match(strE);
											gc = match.Groups;
											if(gc[0].Value == "")
											{
												regex = new Regex("[0-9]{4}\\.[0-9]{1,2}—[0-9]{4}\\.[0-9]{1,2}");
												match = regex.Match(strE);
												gc = match.Groups;
												if(gc[0].Value == "")
												{
													regex = new Regex("[0-9]{4}年[0-9]{1,2}月–[0-9]{4}年[0-9]{1,2}月");
													match = regex.Match(strE);
													gc = match.Groups;
													if(gc[0].Value == "")
													{
														regex = new Regex("[0-9]{4}年[0-9]{1,2}月—[0-9]{4}年[0-9]{1,2}月");
														match = regex.Match(strE);
														gc = match.Groups;
														if(gc[0].Value == "")
														{
															regex = new Regex("[0-9]{4}年[0-9]{1,2}月——[0-9]{4}年[0-9]{1,2}月");
															match = regex.Match(strE);
															gc = match.Groups;
															if(gc[0].Value == "")
															{
																regex = new Regex("[0-9]{4}年[0-9]{1,2}月至[0-9]{4}年[0-9]{1,2}月");
																match = regex.Match(strE);
																gc = match.Groups;
																if(gc[0].Value == "")
																{
																	regex = new Regex("[0-9]{4}年[\\-]{2,3}[0-9]{4}年");
																	match = regex.Match(strE);
																	gc = match.Groups;
																	if(gc[0].Value == "")
																	{
																		regex = new Regex("[0-9]{4}\\.[0-9]{1,2}[～\\-—–~至]{1,2}[0-9]{4}\\.[0-9]{1,2}");
																		match = regex.Match(strE);
																		gc = match.Groups;
																		if(gc[0].Value == "")
																		{
																			regex = new Regex("[0-9]{4}年[0-9]{1,2}月[～\\-—–~]{1,2}[0-9]{4}年[0-9]{1,2}月");
																			match = regex.Match(strE);
																			gc = match.Groups;
																			if(gc[0].Value == "")
																			{
																				regex = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
																				match = regex.Match(strE);
																				gc = match.Groups;
																				if(gc[0].Value != "")
																				{
																					flg = 1;
																				}
																				if(gc[0].Value == "")
																				{
																					regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[～\\-—–~]{1,2}[0-9]{4}[～\\-—–~\\.\\/]{1,2}");
																					match = regex.Match(strE);
																					gc = match.Groups;
																					if(gc[0].Value == "")
																					{
																						regex = new Regex("[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}到[0-9]{4}[～\\-—–~\\.\\/]{1,2}[0-9]{1,2}");
																						match = regex.Match(strE);
																						gc = match.Groups;
																						if(gc[0].Value == "")
																						{
																							regex = new Regex("[0-9]{6}[－～\\-—–~\\.]{1,2}[0-9]{6}");
																							match = regex.Match(strE);
																							gc = match.Groups;
																							if(gc[0].Value == "")
																							{
																								regex = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
																								match = regex.Match(strE);
																								gc = match.Groups;
																								if(gc[0].Value == "")
																								{
                                                                                                    regex = new Regex("2[0-9]{3}[～\\-—–~]{1,2}2[0-9]{3}");
																									match = regex.Match(strE);
																									gc = match.Groups;
																									if(gc[0].Value == "")
																									{
																										regex = new Regex("[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}至[0-9]{4}[～\\-—–~\\/]{1,2}[0-9]{1,2}");
																										match = regex.Match(strE);
																										gc = match.Groups;
																									}																								
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
							// Finds the split between the start and end dates. It checks "--",
							// then 到, then the dash variants, then 至 (unless the text is 至今), then
							// a dot. strBegin is the text before iq, and strEnd starts at iq.
							if(gc[0].Value != "")
							{								
								int iq = gc[0].Value.IndexOf("--");
								if(iq < 0)
								{
									iq = gc[0].Value.IndexOf("到");
								}
								if(iq < 0)
								{
									iq = gc[0].Value.IndexOf("-");
									// Example: "2010-09-2014-06" is matched by the broad form, and
									// its first "-" at 4 lies inside the start date. The prefix
									// regex matches "2010-09-" (8 characters), so iq becomes 7,
									// giving begin "2010-09" and end "-2014-06".
									if(iq > 0 && flg == 1)
									{	
										String s1 = gc[0].Value;
										regex = new Regex("[0-9]{4}[～\\-—–~]{1,2}[0-9]{1,2}[～\\-—–~]{1,2}");
										match = regex.Match(s1);
										GroupCollection gc2 = match.Groups;
										if(gc2[0].Value != "")
										{
											iq = gc2[0].Value.Length - 1;
										}
									}
								}
								if(iq < 0)
								{
									iq = gc[0].Value.IndexOf("—");
								}
								if(iq < 0)
								{
									iq = gc[0].Value.IndexOf("–");
								}
								if(iq < 0)
								{
									iq = gc[0].Value.IndexOf("~");
								}
								if(iq < 0)
								{
									iq = gc[0].Value.IndexOf("～");
								}
								if(iq < 0)
								{
									iq = gc[0].Value.IndexOf("－");
								}
								if(iq < 0 && gc[0].Value.IndexOf("至今") < 0)
								{
									iq = gc[0].Value.IndexOf("至");
								}
								if(iq < 0)
								{
									iq = gc[0].Value.IndexOf(".");
								}
								eiTemp.strBegin = gc[0].Value.Substring(0, iq);
								eiTemp.strEnd = gc[0].Value.Substring(iq, gc[0].Value.Length - iq);
								// An end starting with 到 loses only that word. Otherwise every
								// dash form and any leading dots are stripped. Example:
								// "2010.09-2014.06" has iq 7, so begin is "2010.09" and end
								// "-2014.06" becomes "2014.06".
								if(eiTemp.strEnd.Length > 2 && eiTemp.strEnd.Substring(0, 1) == "到")
								{
									eiTemp.strEnd = eiTemp.strEnd.Substring(1, eiTemp.strEnd.Length - 1);
								}else
								{
									eiTemp.strEnd = eiTemp.strEnd.Replace("--", "").Replace("-", "").Replace("—", "").Replace("–", "").Replace("～", "").Replace("~", "").TrimStart('.');
								}
								// Rebuilds the end for the broad form, because the strip above
								// would also remove the hyphen inside the end date. "-2014-06"
								// becomes "2014-06" instead of "201406".
								if(flg == 1)
								{
									//按照[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}[～\-—–~]{1,2}[0-9]{4}[～\-—–~\.\/]{1,2}[0-9]{1,2}分割
									eiTemp.strEnd = gc[0].Value.Substring(iq, gc[0].Value.Length - iq);
									eiTemp.strEnd = eiTemp.strEnd.Substring(1, eiTemp.strEnd.Length - 1);
								}
								// Removes 至 left by ranges split at that word. Example:
								// "2010年09月至2014年06月" splits at 至 (index 8), and its end
								// "至2014年06月" becomes "2014年06月".
								if(eiTemp.strEnd.Trim() != "" && eiTemp.strEnd.IndexOf("至今") < 0)
								{
									eiTemp.strEnd = eiTemp.strEnd.Replace("至", "");
								}
								flag = "2011年04月--2011年04月----".Substring(0, gc[0].Value.Length);
								i = gc[0].Index;
								alEmail.Add(new FlagItem(i, flag));
							}						
						}else
						{
							// The end is always set to 至今 here, so only the split point matters.
							// Example: for "2015-09-至今", the first "-" at 4 is followed by a
							// digit, so the last "-" at 7 is used, and that is followed by 至,
							// giving begin "2015-09". When the characters after both hyphens are
							// digits, the split falls back to 至.
							int iq = gc[0].Value.IndexOf("--");
							if(iq < 0)
							{
								iq = gc[0].Value.IndexOf("到");
							}
							if(iq < 0)
							{
								iq = gc[0].Value.IndexOf("-");
								if(iq > 0 && char.IsDigit(gc[0].Value[iq + 1]))
								{
									iq = gc[0].Value.LastIndexOf("-");
									if(char.IsDigit(gc[0].Value[iq + 1]))
									{
										iq = gc[0].Value.IndexOf("至");
									}
								}
							}
							if(iq < 0)
							{
								iq = gc[0].Value.IndexOf("–");
							}
							if(iq < 0)
							{
								iq = gc[0].Value.IndexOf("—");
							}
							if(iq < 0)
							{
								iq = gc[0].Value.IndexOf("~");
							}
							if(iq < 0)
							{
								iq = gc[0].Value.IndexOf("～");
							}
							if(iq < 0)
							{
								iq = gc[0].Value.IndexOf("－");
							}
							if(iq < 0)
							{
								iq = gc[0].Value.IndexOf("至");
							}
							// If no separator is found after position 0, the begin and end dates
							// are not set.
							if(iq > 0)
							{
								eiTemp.strBegin = gc[0].Value.Substring(0, iq);
								eiTemp.strEnd = "至今";
							}
							flag = "2011年04月--至今-----".Substring(0, gc[0].Value.Length);
							i = gc[0].Index;
							alEmail.Add(new FlagItem(i, flag));
						}
						try
						{
							if(!Convert.IsDBNull(gc[0].Value))
							{
								if(gc[0].Value != null)
								{
									str1 = gc[0].Value;
								}
							}
						}catch(Exception)
						{}
						try
						{
                            // Entry ij takes the ij-th collected school name. The English degree
                            // words are checked in a fixed order and the first found sets the
                            // title, so text holding both Bachelor and Master gets the bachelor
                            // title. A word at position 0 is not detected, because IndexOf must be
                            // greater than 0.
                            if (alCompany.Count > 0 && alCompany.Count > ij - 1)
                            {
                                eiTemp.strCompany = alCompany[ij - 1].ToString();
                                String bachelor = "";
                                if (strE.IndexOf("Bachelor") > 0)
                                {
                                    bachelor = "Bachelor";
                                    eiTemp.strTitle = "本科";
                                }
                                else if (strE.IndexOf("Master") > 0)
                                {
                                    bachelor = "Master";
                                    eiTemp.strTitle = "硕士";
                                }
                                else if (strE.IndexOf("Doctor") > 0)
                                {
                                    bachelor = "Doctor";
                                    eiTemp.strTitle = "博士";
                                }
                                else if (strE.IndexOf("College") > 0)
                                {
                                    bachelor = "College";
                                    eiTemp.strTitle = "大专";
                                }
                                if (bachelor.Trim() != "" && eiTemp.strCompany.Trim() != "")
                                {
                                    // The major is the text before the degree word, with the
                                    // school name and "·" removed. Example: "ABC·Computer
                                    // Science·Bachelor" gives "Computer Science".
                                    int ii = strE.IndexOf(bachelor);
                                    if (ii > 0)
                                    {
                                        eiTemp.strDept = strE.Substring(0, ii).Replace(eiTemp.strCompany, "").Replace("·", "").Trim();
                                    }
                                }
                            }

							// This fallback runs only when no collected school name applies and
							// both dates were found. The school is taken from a name ending in two
							// of the listed characters, or else from the text before "·" or before
							// a full-width bracket.
							if(eiTemp.strBegin.Trim() != "" && eiTemp.strEnd.Trim() != "" && eiTemp.strCompany.Trim() == "")
							{
								int iq;
                                // The character class also matches 年 and 月, so date text can stick
                                // to the front of the name. Example: "2010年09月ABC大学" gives
                                // "月ABC大学", and the cleanup below removes the 月.
                                regex = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学院分校]{2}");                                                                
                                match = regex.Match(strE);
                                gc = match.Groups;
                                if (gc[0].Value != "")
                                {
                                    eiTemp.strCompany = gc[0].Value;
                                }
                                else
                                {
                                    regex = new Regex("[a-zA-Z\\u4e00-\\u9fa5]+[大学中院]{2}");                                                                
                                    match = regex.Match(strE);
                                    gc = match.Groups;
                                    if (gc[0].Value != "")
                                    {
                                        eiTemp.strCompany = gc[0].Value;
                                    }
                                    else
                                    {
                                        iq = strE.IndexOf("·");
                                        if (iq > 0)
                                        {
                                            eiTemp.strCompany = strE.Substring(0, iq);
                                        }
                                        if (iq < 0)
                                        {
                                            iq = strE.IndexOf("（");
                                            if (iq > 0)
                                            {
                                                eiTemp.strCompany = strE.Substring(0, iq);
                                            }
                                        }
                                    }
                                }
								// Fills strTitle from the entry text through its ref argument; the
								// returned index is not used here.
								GetEducationalExperienceInfoEducationIndex(strE, ref eiTemp.strTitle);
								// The major comes from the first source that yields text, in this
								// order: a labelled 专业：…学历： field, text between "|" and 统招, the
								// major helper, text between "|" and 985 or 211, text after the
								// last "|", and finally text between "School·" and "·Title".
								regex = new Regex("专业：[a-zA-Z\\u4e00-\\u9fa5]+学历：");
								match = regex.Match(strE);
								gc = match.Groups;
								if(gc[0].Value != "")
								{
									eiTemp.strDept = gc[0].Value.Replace("专业：", "").Replace("学历：", "");
									iq = strE.IndexOf(eiTemp.strDept);
								}else
								{
									regex = new Regex("\\|.+统招");
									match = regex.Match(strE);
									gc = match.Groups;
									if(gc[0].Value != "")
									{
										eiTemp.strDept = gc[0].Value.Replace("|", "").Replace("统招", "");
										if(eiTemp.strDept.Trim() != "")
										{
										    iq = strE.IndexOf(eiTemp.strDept);
										}
									}else
									{
										GetEducationalExperienceInfoMajorIndex(strE, ref eiTemp.strDept);
										if(eiTemp.strDept.Trim() == "")
										{
											regex = new Regex("\\|.+985");
											match = regex.Match(strE);
											gc = match.Groups;
											if(gc[0].Value != "")
											{
												eiTemp.strDept = gc[0].Value.Replace("|", "").Replace("985", "");
												if(eiTemp.strDept.Trim() != "")
												{
													iq = strE.IndexOf(eiTemp.strDept);
												}
											}
										}
										if(eiTemp.strDept.Trim() == "")
										{
											regex = new Regex("\\|.+211");
											match = regex.Match(strE);
											gc = match.Groups;
											if(gc[0].Value != "")
											{
												eiTemp.strDept = gc[0].Value.Replace("|", "").Replace("211", "");
												if(eiTemp.strDept.Trim() != "")
												{
													iq = strE.IndexOf(eiTemp.strDept);
												}
											}
										}
										if(eiTemp.strDept.Trim() == "")
										{
											iq = strE.LastIndexOf("|");
											// The last "|" must not be at the start or the end of
											// strE, so the major is never empty here.
											if(iq > 0 && iq < strE.Length - 1)
											{
												eiTemp.strDept = strE.Substring(iq+1, strE.Length - iq - 1);
												if(eiTemp.strDept.Trim() != "")
												{
													iq = strE.IndexOf(eiTemp.strDept);
												}												
											}
										}
										if(eiTemp.strDept.Trim() == "")
										{
											if(eiTemp.strCompany != "" && eiTemp.strTitle != "")
											{												
												// This only applies when strE starts with the school
												// name followed by "·". The major is then the text
												// between that prefix and "·" plus the title.
												iq = strE.IndexOf("·" + eiTemp.strTitle);
												if(iq > 0 && iq <= strE.Length)
												{
													if(strE.IndexOf(eiTemp.strCompany + "·") == 0)
													{
													    eiTemp.strDept = strE.Substring(0, iq).Replace(eiTemp.strCompany + "·", "");
													}
												}
											}
										}
									}
								}
								
								if(eiTemp.strCompany != "" && eiTemp.strCompany.Length > 2)
								{									
									// Cleans fragments that stick to the name. A trailing 大 is
									// dropped unless the name contains 师大 or 交大, and one leading 月
									// or 年, then a leading 至今 or 现在, is removed. These checks run
									// only for names longer than two characters.
									if(eiTemp.strCompany.Substring(eiTemp.strCompany.Length - 1, 1) == "大" && eiTemp.strCompany.IndexOf("师大") < 0 && eiTemp.strCompany.IndexOf("交大") < 0)
									{
										eiTemp.strCompany = eiTemp.strCompany.Substring(0, eiTemp.strCompany.Length - 1);
									}									
									if(eiTemp.strCompany.Substring(0, 1) == "月" || eiTemp.strCompany.Substring(0, 1) == "年")
									{
										eiTemp.strCompany = eiTemp.strCompany.Substring(1, eiTemp.strCompany.Length - 1);
									}	
									if(eiTemp.strCompany.Length > 2)
									{
										if(eiTemp.strCompany.Substring(0, 2) == "至今" || eiTemp.strCompany.Substring(0, 2) == "现在")
										{
											eiTemp.strCompany = eiTemp.strCompany.Substring(2, eiTemp.strCompany.Length - 2);
										}	
									}
								}
								// strIndustry holds the full-time answer. Example: "统招：是" yields
								// "是". A bare 统招 found after position 0 also counts as "是", and
								// with neither present the field is left unset.
								regex = new Regex("统招[\\:：]{0,1}[是否]{1}");
								match = regex.Match(strE);
								gc = match.Groups;
								if(gc[0].Value != "")
								{
									eiTemp.strIndustry = Regex.Replace(gc[0].Value, "统招[\\:：]{0,1}", "");
								}else if(strE.IndexOf("统招") > 0)
								{
									eiTemp.strIndustry = "是";
								}
								// Entries without a school are dropped, but their text has already
								// been consumed, so the next pass starts after them.
								if(eiTemp.strCompany.Trim() != "")
							    {
								    alEducation.Add(eiTemp);
							    }
							}else if(eiTemp.strCompany.Trim() != "")
							{								
								alEducation.Add(eiTemp);
							}
						}catch(Exception)
						{
						}                        
						if(strEducation == "")
							break;
					}catch(Exception){
						break;
					}
				}
				// Returns the field itself, so the caller holds the same list object that later
				// calls replace but do not clear.
				return alEducation;
			}
			catch(Exception)
			{
				// Failures outside the entry loop, such as a null sourceHtml or strEducations,
				// still return the field instead of throwing.
				return alEducation;
			}
		}
	}
}
