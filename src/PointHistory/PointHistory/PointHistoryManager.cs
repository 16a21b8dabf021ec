/*
 * Reads and writes point and page-quota history records through PointHistoryDbContext, converting
 * between PointHistoryEntity and the models with AutoMapper's static Mapper. Each public method
 * opens and disposes its own context and registers the map it needs just before mapping. Reads
 * filter by target user and, for usage history, by month and by the server's quota management
 * type. Writes validate the input, stamp the local time, fill in the operation or operator where
 * the input type fixes them, and save one row. Failures inside the try blocks are logged and
 * rethrown wrapped in PrintAdminException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Mivolix.PrintAdmin.Common.Exception;
using Mivolix.PrintAdmin.Common.Logger;
using Mivolix.PrintAdmin.Point.History.Internal.Entity;
using Mivolix.PrintAdmin.Point.History.Model;
using AutoMapper;
using Mivolix.PrintAdmin.PageLimit.Model;
using Mivolix.PrintAdmin.Server;

namespace Mivolix.PrintAdmin.Point.History
{
	public class PointHistoryManager
	{
		/// <summary>
		/// Returns every entry whose TargetUserId equals the id, in the order the database returns
		/// them. A null or empty id throws before any database access.
		/// </summary>
		public IReadOnlyList<Model.PointHistory> Get(string userId)
		{
			DebugLog.Write(userId);
			List<Model.PointHistory> results = null;
			if (string.IsNullOrEmpty(userId))
			{
				var exception = new PrintAdminArgumentException(string.Empty);
				DebugLog.Write(exception);
				throw exception;
			}
			try
			{
				using (var dbContext = PointHistoryDbContext.CreateDbContext())
				{
					var sqlQuery = from history in dbContext.PointHistories
						where history.TargetUserId == userId
						select history;
					// The map is registered again on every call because this class has no one-time
					// setup, and it must exist before Map runs.
					Mapper.CreateMap<PointHistoryEntity, Model.PointHistory>();
					// Mapping enumerates the query here, inside the using block, so the rows are
					// read before the context is disposed.
					results = Mapper.Map<List<Model.PointHistory>>(sqlQuery);
				}
				
			}
			catch (Exception ex)
			{
				DebugLog.Write(ex);
				throw new PrintAdminException(ex: ex);
			}
			DebugLog.Write(results);
			return results;
		}

		/// <summary>
		/// Returns one user's entries for one calendar month of CreationDateTime, filtered by
		/// operation kind according to the server's quota management type.
		/// </summary>
		public IReadOnlyList<Model.PointHistory> GetUsageHistory(string userId, int year, int month)
		{
			DebugLog.Write(userId, year, month);
			List<Model.PointHistory> results = null;
			// Rejects a year of 0 or below and a month outside 1 to 12; for example, month 13
			// throws before any query runs.
			if (string.IsNullOrEmpty(userId) || year <= 0 || (month < 1 || month > 12))
			{
				var exception = new PrintAdminArgumentException();
				DebugLog.Write(exception);
				throw exception;
			}
			try
			{
				//リミット機能を、表示時で判定するように変更した為、
				//Point, PageUnit, Noneの場合は、該当機能のHistoryだけが
				//取得されることになる。
				var quotaManagementType = new Server.Server().GetQuotaManagementType();
				using (var dbContext = PointHistoryDbContext.CreateDbContext())
				{
					var sqlQuery = from history in dbContext.PointHistories
									where
										history.TargetUserId == userId
										&& history.CreationDateTime.Year == year
										&& history.CreationDateTime.Month == month
								select history;
					// Point or None removes the page-quota kinds, and PageUnit or None (next
					// block) removes the point kinds. None therefore leaves only job entries, and
					// any other type applies neither filter.
					if (quotaManagementType == Server.Model.QuotaManagementType.Point
						|| quotaManagementType == Server.Model.QuotaManagementType.None)
					{
						sqlQuery = sqlQuery.Where(history =>
							history.Operation != OperationType.PageAdd
							&& history.Operation != OperationType.PageAutoCharge
							&& history.Operation != OperationType.PageCarriedAutoCharge
							&& history.Operation != OperationType.PageCreate
							&& history.Operation != OperationType.PageSet
							&& history.Operation != OperationType.PageSubtract
						);
					}
					if (quotaManagementType == Server.Model.QuotaManagementType.PageUnit
						|| quotaManagementType == Server.Model.QuotaManagementType.None)
					{
						// This filter is added to the earlier one, so under None both exclusions
						// apply together in one SQL query.
						sqlQuery = sqlQuery.Where(history =>
							history.Operation != OperationType.Add
							&& history.Operation != OperationType.AutoCharge
							&& history.Operation != OperationType.Create
							&& history.Operation != OperationType.Set
							&& history.Operation != OperationType.Substract
						);
					}
					Mapper.CreateMap<PointHistoryEntity, Model.PointHistory>();
					results = Mapper.Map<List<Model.PointHistory>>(sqlQuery);
				}

			}
			catch (Exception ex)
			{
				DebugLog.Write(ex);
				throw new PrintAdminException(ex: ex);
			}
			DebugLog.Write(results);
			return results;
		}

		/// <summary>
		/// 取得印刷ログ履歴
		/// </summary>
		/// <param name="historyId"></param>
		/// <returns></returns>
		public Model.PointHistory Get(int historyId)
		{
			DebugLog.Write(historyId);
			Model.PointHistory result = null;
			try
			{
				using (var dbContext = PointHistoryDbContext.CreateDbContext())
				{
					// Matches the linked print-log id, not the row's own Id; if several rows share
					// that id, the one returned is whichever the database yields first. With no
					// match the entity is null.
					var entity = dbContext.PointHistories.FirstOrDefault(history => history.PrintHistoryId == historyId);
					Mapper.CreateMap<PointHistoryEntity, Model.PointHistory>();
					result = Mapper.Map<Model.PointHistory>(entity);
				}
			}
			catch (Exception ex)
			{
				DebugLog.Write(ex);
				throw new PrintAdminException(ex: ex);
			}
			DebugLog.Write(result);
			return result;
		}

		/// <summary>
		/// Requires both a target id and an operator id. PointOperationType's four names and values
		/// equal OperationType's first four, so the stored kind matches however the enum is
		/// converted.
		/// </summary>
		public void Create(PointHistoryOfPoint history)
		{
			DebugLog.Write(history);
			if (history == null
				|| string.IsNullOrEmpty(history.TargetUserId)
				|| string.IsNullOrEmpty(history.OperationUserId))
			{
				var exception = new PrintAdminArgumentException();
				DebugLog.Write(exception);
				throw exception;
			}
			try
			{
				Mapper.CreateMap<PointHistoryOfPoint, PointHistoryEntity>();
				var entity = Mapper.Map<PointHistoryEntity>(history);
				// The time is stamped after mapping, so any value carried over by the mapper is
				// replaced.
				SetCreationDateTime(entity);
				using (var dbContext = PointHistoryDbContext.CreateDbContext())
				{
					dbContext.PointHistories.Add(entity);
					// SaveChanges runs inside the using block; a database error surfaces here and
					// is wrapped by the catch below.
					dbContext.SaveChanges();
				}
			}
			catch (Exception ex)
			{
				DebugLog.Write(ex);
				throw new PrintAdminException(ex: ex);
			}
			DebugLog.Write();
		}

		/// <summary>
		/// Only a target id is required, because operation and operator are overwritten after
		/// mapping and every row saved here records AutoCharge by the system.
		/// </summary>
		public void Create(PointHistoryOfAutoCharge history)
		{
			DebugLog.Write(history);
			if (history == null
				|| string.IsNullOrEmpty(history.TargetUserId))
			{
				var exception = new PrintAdminArgumentException();
				DebugLog.Write(exception);
                throw exception;
            }

			try
			{
				Mapper.CreateMap<PointHistoryOfAutoCharge, PointHistoryEntity>();
				var entity = Mapper.Map<PointHistoryEntity>(history);
				SetCreationDateTime(entity);
				entity.Operation = OperationType.AutoCharge;
				entity.OperationUserId = Constants.OperationUserIdOfSystem;
				using (var dbContext = PointHistoryDbContext.CreateDbContext())
				{
					dbContext.PointHistories.Add(entity);
					dbContext.SaveChanges();
				}
			}

			catch (Exception ex)
			{
				DebugLog.Write(ex);
				throw new PrintAdminException(ex: ex);
			}
			DebugLog.Write();
		}

		/// <summary>
		/// Only a target id is required. PrintHistoryId is a non-nullable int on the input, so
		/// every job row gets a print-log id, which is 0 if the caller left it unset.
		/// </summary>
		public void Create(PointHistoryOfJob history)
		{
			DebugLog.Write(history);
			if (history == null
			   || string.IsNullOrEmpty(history.TargetUserId))
			{
				var exception = new PrintAdminArgumentException();
				DebugLog.Write(exception);
				throw exception;
			}

			try
			{
				// JobOperationType.JobPrint is 0 but OperationType.JobPrint is 5; only a
				// name-based enum conversion keeps the stored kind matched.
				Mapper.CreateMap<PointHistoryOfJob, PointHistoryEntity>();
				var entity = Mapper.Map<PointHistoryEntity>(history);
				SetCreationDateTime(entity);
				// The job input has no operator field, so the operator is always the target user.
				entity.OperationUserId = entity.TargetUserId;
				using (var dbContext = PointHistoryDbContext.CreateDbContext())
				{
					dbContext.PointHistories.Add(entity);
					dbContext.SaveChanges();
				}
			}

			catch (Exception ex)
			{
				DebugLog.Write(ex);
				throw new PrintAdminException(ex: ex);
			}
			DebugLog.Write();
		}

		public void Create(PointHistoryOfPageOperation history)
		{
			DebugLog.Write(history);
			// This runs before validation, so auto-charge page entries pass even without an
			// operator id. It writes the system id into the caller's own object.
			if(history != null && (history.Operation
			   == PageOperationType.PageAutoCharge || 
			   history.Operation
			   == PageOperationType.PageCarriedAutoCharge))
			{
				history.OperationUserId =
					Model.Constants.OperationUserIdOfSystem;
			}

			if (history == null
				|| string.IsNullOrEmpty(history.TargetUserId)
				|| string.IsNullOrEmpty(history.OperationUserId))
			{
				var exception = new PrintAdminArgumentException();
				DebugLog.Write(exception);
				throw exception;
			}
			try
			{
				// As with jobs, PageOperationType values start at 0 while the stored page kinds
				// start at 20.
				Mapper.CreateMap<PointHistoryOfPageOperation, PointHistoryEntity>();
				var entity = Mapper.Map<PointHistoryEntity>(history);
				SetCreationDateTime(entity);
				using (var dbContext = PointHistoryDbContext.CreateDbContext())
				{
					dbContext.PointHistories.Add(entity);
					dbContext.SaveChanges();
				}
			}
			catch (Exception ex)
			{
				DebugLog.Write(ex);
				throw new PrintAdminException(ex: ex);
			}
			DebugLog.Write();
		}

		/// <summary>
		/// Uses the server's local time; GetUsageHistory compares Year and Month against this
		/// value, so month boundaries follow the server's clock.
		/// </summary>
		private void SetCreationDateTime(PointHistoryEntity entity) 
		{
			entity.CreationDateTime = DateTime.Now;
		}
	}
}
