/*
 * Fills a two-column, header-less details list with label/value rows sorted into headed groups,
 * describing a loaded assembly, an assembly known only by name and file path, or a namespace and
 * the namespaces below it. Each Set method clears rows and groups, adds rows inside
 * BeginUpdate/EndUpdate, and finally sizes the columns to their content. Every row comes from
 * CreateListItem, which finds or creates its group by header, so groups appear in the order they
 * are first used. Errors inside a section are caught so the other sections still show, and an
 * error outside them makes the method return false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using SE.Classes.COM;
using SE.IO.Info.Extended;
using SE.IO.Info;



namespace SE.Controls.ObjectBrowser.Views.Assembly
{
			public class ViewAssembly : ListView
			{
						/// <summary>
						/// The list shows grouped name/value rows: the first column holds the row
						/// label and the second its value, with headers hidden because the group
						/// headings name the sections.
						/// </summary>
						public			ViewAssembly()
						{
									View						=	View.Details;
									ShowGroups		=	true;
									GridLines			=	false;
									HideSelection	=	false;
									FullRowSelect	=	true;
									HeaderStyle		=	ColumnHeaderStyle.None;

									// Exactly two columns are kept, matching the item text plus
									// the single sub-item that CreateListItem builds.
									Columns.Clear();

									Columns.Add( new ColumnHeader() );
									Columns.Add( new ColumnHeader() );

									SmallImageList	=	null;
						}




						#region Clear

										/// <summary>
										/// Removing groups as well as rows lets the next Set call
										/// rebuild groups in its own first-use order; always
										/// returns true.
										/// </summary>
										public bool SetNothing()
										{
													Items.Clear();
													Groups.Clear();
													return true;
										}

						#endregion


					
		#region Assembly

						/// <summary>
						/// If either the oAssembly is valid, or oAssemblyInfo is OK, it will show that information, else
						/// will show references
						/// </summary>
						public			bool	SetAssembly( System.Reflection.Assembly oAssembly, string sAssemblyPath, List<string> arReferences )
						{
									// The outer try turns any exception not caught by an inner
									// section into a false result.
									try
									{
												this.BeginUpdate();
												
												this.Items.Clear();
												this.Groups.Clear();

												// bBlank is true when the assembly has no file
												// location, and also when reading Location throws,
												// which includes a null oAssembly.
												bool						bBlank						=	true;

												try
												{
															bBlank										=	( null == oAssembly.Location ) || ( oAssembly.Location.Length < 1 );
												}
												catch
												{
															bBlank								=	true;
												}


												// Information

												try
												{
															// If GetName throws, for example on a null assembly,
															// the rows after it in this block are skipped, but
															// the method carries on.
															Items.Add( CreateListItem( "Assembly", "Name", oAssembly.GetName().Name ) );
															Items.Add( CreateListItem( "Assembly", "Path", sAssemblyPath ) );

															if( false == bBlank )
																			Items.Add( CreateListItem( "Attributes", "Version", oAssembly.GetName().Version.ToString() ) );
												}
												catch
												{
												}

											// Empty attribute strings are skipped, so only
											// filled-in attributes get rows; the Attributes group
											// can hold two Version rows, one from the assembly
											// name above and one from here.
											AssemblyInfo		xiAssembly								=	new AssemblyInfo();
											if( xiAssembly.OpenAssembly( oAssembly ) )
											{
														if( xiAssembly.Title.Length >0 )						Items.Add( CreateListItem( "Attributes", "Title", xiAssembly.Title ) );
														if( xiAssembly.Product.Length >0 )					Items.Add( CreateListItem( "Attributes", "Product", xiAssembly.Product ) );
														if( xiAssembly.Version.Length >0 )					Items.Add( CreateListItem( "Attributes", "Version", xiAssembly.Version ) );
														if( xiAssembly.Copyright.Length >0 )				Items.Add( CreateListItem( "Attributes", "Copyright", xiAssembly.Copyright ) );
														if( xiAssembly.Company.Length >0 )					Items.Add( CreateListItem( "Attributes", "Company", xiAssembly.Company ) );
														if( xiAssembly.Trademark.Length >0 )				Items.Add( CreateListItem( "Attributes", "Trademark", xiAssembly.Trademark ) );
														if( xiAssembly.Culture.Length >0 )					Items.Add( CreateListItem( "Attributes", "Culture", xiAssembly.Culture ) );
														if( xiAssembly.DefaultAlias.Length >0 )			Items.Add( CreateListItem( "Attributes", "Default Name", xiAssembly.DefaultAlias ) );
														if( xiAssembly.Description.Length >0 )				Items.Add( CreateListItem( "Attributes", "Description", xiAssembly.Description ) );
														if( xiAssembly.FileVersion.Length >0 )				Items.Add( CreateListItem( "Attributes", "File Version", xiAssembly.FileVersion ) );
														if( xiAssembly.InformationVersion.Length >0 )		Items.Add( CreateListItem( "Attributes", "Information Version", xiAssembly.InformationVersion ) );
														if( xiAssembly.Guid.Length >0 )						Items.Add( CreateListItem( "Attributes", "Guid", xiAssembly.Guid ) );
											}
						
											// Modules and metadata references are read only for
											// assemblies that have a file location.
											if( false == bBlank )
											{
														// Modules		
														try
														{
																	// Modules
																	Module[]		mods												=	oAssembly.GetModules();
																	if( null != mods && 0 < mods.Length )
																	{
																				// Rows are numbered from 1 with a trailing dot, so
																				// the second module is labelled "2.".
																				for( int a = 0; a < mods.Length; ++a )
																							Items.Add( CreateListItem( "Modules", (a+1).ToString() + ".",  mods[a].Name ) );
																	}
														}
														catch
														{
														}
							
														// Metadata references are used only when the caller
														// passes no list; a non-empty caller list is shown
														// further down instead, so the Dependencies group
														// never mixes both sources.
														if( null == arReferences ||  arReferences.Count < 1 )
														{
																	// Dependent Assemblies
																	try
																	{
																				// A reference that throws while its row is built,
																				// for example one with no Version, ends the list at
																				// that point; rows already added stay.
																				AssemblyName[]		refs							=	oAssembly.GetReferencedAssemblies();
																				if( null != refs && 0 < refs.Length )
																				{
																							for( int a = 0; a < refs.Length; ++a )
																										Items.Add( CreateListItem( "Dependencies", (a+1).ToString() + ".",  refs[a].Name + " (" + refs[a].Version.ToString() + ")" ) );
																				}
																	}
																	catch
																	{
																	}
														}
											}

											if( null != arReferences && 0 < arReferences.Count )
											{
														for( int a = 0; a < arReferences.Count; ++a )
																	Items.Add( CreateListItem( "Dependencies", (a+1).ToString() + ".",  arReferences[a] ) );
											}


											// Runs after all rows exist so both columns fit the
											// widest label and value.
											AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );

											this.EndUpdate();

											return true;
									}
									catch
									{
									}

									return false;
						}// end of SetAssembly( Assembly oAssembly, string sAssemblyPath, List<string> arReferences )


											#region By Assembly Name
														
															/// <summary>
															/// If either the oAssembly is valid, or oAssemblyInfo is OK, it will show that information, else
															/// will show references
															/// </summary>
															public			bool	SetAssembly( string sAssemblyName, string sAssemblyPath, List<string> arReferences )
															{
																		// Same layout as the overload above, but the
																		// attributes come from reading the file at
																		// sAssemblyPath rather than from a loaded assembly,
																		// and dependencies come only from the caller's list.
																		try
																		{
																					this.BeginUpdate();
																					
																					this.Items.Clear();
																					this.Groups.Clear();

																					// Information

																					try
																					{
																								Items.Add( CreateListItem( "Assembly", "Name", sAssemblyName ) );
																								Items.Add( CreateListItem( "Assembly", "Path", sAssemblyPath ) );
																					}
																					catch
																					{
																					}


																					try
																					{
																								// GetFileInfo yields sections of name/value entries,
																								// which are flattened in order into the single
																								// Attributes group; if reading fails partway, the
																								// rows added so far remain.
																								FileInformation			fiWorking			=	ExtenderInfoReader.GetFileInfo( sAssemblyPath );
																
																								for( int i = 0; i < fiWorking.Count; ++i )
																								{
																											for( int j = 0; j < fiWorking[i].Count; ++j )
																											{
																														Items.Add( CreateListItem( "Attributes", fiWorking[i][j].Name, fiWorking[i][j].Value ) );
																											}
																								}
																					}
																					catch
																					{
																					}

																					
																				if( null != arReferences && 0 < arReferences.Count )
																				{
																								for( int a = 0; a < arReferences.Count; ++a )
																											Items.Add( CreateListItem( "Dependencies", (a+1).ToString() + ".",  arReferences[a] ) );
																				}


																				AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );

																				this.EndUpdate();

																				return true;
																		}
																		catch
																		{
																		}

																		return false;
															}// end of SetAssembly( string sAssemblyName, string sAssemblyPath, List<string> arReferences ) 
											#endregion

		#endregion


						

		#region Namespace

						/// <summary>
						/// Shows the namespace name, then a numbered list of each distinct deeper
						/// namespace that holds publicly visible types of the assembly.
						/// </summary>
						public			bool	SetNamespace( System.Reflection.Assembly oAssembly, string sNamespacePath )
						{
									try
									{
												this.BeginUpdate();
												
												this.Items.Clear();
												this.Groups.Clear();


												Items.Add( CreateListItem( "Namespace", "Name", sNamespacePath ) );

												try
												{
															List<string>		arNamespaces					=	new List<string>();


															// With a null assembly only the Name row is shown.
															if( null != oAssembly )
															{
																		// If GetTypes throws, the inner catch leaves just
																		// the Name row.
																		System.Type[]					arTypes											=	oAssembly.GetTypes();

																		if( null != arTypes && 0 < arTypes.Length )
																		{
																					for( int i = 0; i < arTypes.Length; ++ i )
																					{
																								// Types in the global namespace have a null
																								// Namespace and cannot match.
																								if( null == arTypes[i].Namespace )
																											continue;

																								if( false == arTypes[i].IsVisible )
																											continue;

																								// The match is a case-insensitive text prefix, and
																								// an equal length drops the namespace itself: for
																								// path "SE.IO", "SE.IO.Info" is kept, "se.io" is
																								// dropped, and "SE.IOTools" is also kept. An empty
																								// path lists every namespace.
																								if( arTypes[i].Namespace.StartsWith( sNamespacePath, StringComparison.InvariantCultureIgnoreCase ) )
																								{
																										if( arTypes[i].Namespace.Length != sNamespacePath.Length )
																													arNamespaces.Add( arTypes[i].Namespace );
																								}
																					}

																					// One entry is collected per type, so sorting puts
																					// repeats next to each other and the loop below adds
																					// each namespace once, numbered without gaps:
																					// ["A.B", "A.B", "A.C"] becomes "1. A.B" and "2.
																					// A.C".
																					arNamespaces.Sort();

																					string				sLastPrefix									=	"";

																					int							nCounter										=	1;
																					for( int i = 0; i < arNamespaces.Count; ++i )
																					{
																								try
																								{
																												if( sLastPrefix == arNamespaces[i] )
																															continue;

																												sLastPrefix					=	arNamespaces[i];

																												Items.Add( CreateListItem( "Nested Namespaces", nCounter.ToString() + ".",  sLastPrefix ) );

																												++nCounter;
																								}
																								catch
																							 {
																								}
																					}
																		}
															}
												}
												catch
												{
												}
												
												
												AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );

												this.EndUpdate();

												return true;
									}
									catch
									{
									}

												return false;
						} // end of SetNamespace( Assembly oAssembly, string sNamespacePath )

		#endregion



					 	#region Utilities

						/// <summary>
						/// Builds a row without adding it to the list; the caller adds it. A null
						/// or empty sGroup leaves the row ungrouped.
						/// </summary>
						private ListViewItem CreateListItem( string sGroup, string sName, string sValue )
						{
									ListViewItem			liu									=	new ListViewItem();
									liu.Text												=	sName;

									liu.SubItems.Add( sValue );


									if( null != sGroup && 0 < sGroup.Length )
									{
												// Loop through groups to see if ours exists
												int			nGroupCounter								=	-1;
												for( int i = 0; i < Groups.Count; ++ i )
												{
															// The ignore-case compare lets "Attributes" and
															// "attributes" share one group.
															if( 0 == string.Compare( sGroup, Groups[i].Header, true ) )
															{
																		nGroupCounter											=	i;
																		break;
															}
												}

												// not found
												if( nGroupCounter < 0 )
												{
															var g													=	new ListViewGroup( sGroup );
															Groups.Add( g );

															// A new group is appended, so its index is the last
															// one.
															nGroupCounter										=	Groups.Count-1;
												}

												liu.Group												=	Groups[nGroupCounter];
									}
									
									return liu;
						}
		#endregion

			} // end of class definition

} // end of namespace
