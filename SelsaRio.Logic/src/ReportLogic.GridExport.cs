/*
 * Builds an Excel workbook with Aspose.Cells from the caller's dynamic data and returns it as
 * bytes. Each item of dy.data becomes one sheet row, and each value in it becomes one cell, with
 * newlines removed and whitespace trimmed. For two report names chosen by dy.name, some columns
 * below the first row are stored as numbers or dates, and fall back to text when the conversion
 * throws.
 */
using System;
using Aspose.Cells;
using SelsaRio.Core;
using LsDataAccess;

namespace SelsaRio.Logic
{
	public partial class ReportLogic : BaseLogic
	{
		//导出候选人信息
		public byte[] GetExportFileTemp(dynamic dy)
		{
			// Returns null instead of a file when the current user lacks this right.
			if (!TWebUser.HaveRight("260159", user.UserID))
				return null;

			TDataAccess access = new TDataAccess();
			Workbook file = new Workbook();
			//获取当前的工作表
			Worksheet sheet = file.Worksheets[0];
			// count is the sheet row index; rowCount is reset for each row and serves as the
			// column index.
			int count = 0;
			int rowCount = 0;
			int pageCounts = 0;
			foreach (var data in dy.data)
			{
				++pageCounts;
				// From 06:00 to 18:59 only the first 201 rows are written: at 10:00 with 300 rows,
				// rows 202 onward are dropped, while at 20:00 all of them are exported.
				if (pageCounts > 201)
				{
					DateTime nowTime = DateTime.Now;
					if (nowTime.Hour >= 6 && System.DateTime.Now.Hour < 19)
					{
						break;
					}
				}

				rowCount = 0;
				foreach (var res in data)
				{
					//逻辑判断
					if (dy.name == "候选人信息汇总表")
					{
						if (rowCount >= 8 || rowCount == 3 || rowCount == 1)
						{
							// Row 0 is always written as text.
							if (count > 0)
							{
								try
								{
									// Column 1 becomes an integer when numeric, and columns 3 and
									// 8 onward try a date conversion; a failed parse lands in the
									// catch and is written as text.
									if (rowCount == 1 && TWebShareData.IsNum(res.ToString().Replace("\n", "").Trim()))
									{
										sheet.Cells[count, rowCount].Value = int.Parse(res.ToString().Replace("\n", "").Trim());
									}
									else
									{
										if (!Convert.IsDBNull(res) && res.ToString() != "")
										{
											sheet.Cells[count, rowCount].Value = Convert.ToDateTime(res.ToString().Replace("\n", "").Trim());
										}
										else
										{
											sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
										}
									}
								}
								catch (Exception ex)
								{
									sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
								}
							}
							else
							{
								sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
							}
						}
						else
						{
							sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
						}
					}
					else if(dy.name == "项目信息汇总表")
					{
						// Only columns 6 and 7 are tried as dates for this report.
						if (rowCount == 6 || rowCount == 7)
						{
							if (count > 0)
							{
								try
								{
									if (!Convert.IsDBNull(res) && res.ToString() != "")
									{
										sheet.Cells[count, rowCount].Value = Convert.ToDateTime(res.ToString().Replace("\n", "").Trim());
									}
									else
									{
										sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
									}
								}
								catch (Exception ex)
								{
									sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
								}
							}
							else
							{
								sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
							}
						}
						else
						{
							sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
						}
					}
					else
					{
						sheet.Cells[count, rowCount].Value = res.ToString().Replace("\n", "").Trim();
					}
					++rowCount;
				}
				++count;
			}
			byte[] temp = file.SaveToStream().ToArray();
			return temp;
		}
	}
}
