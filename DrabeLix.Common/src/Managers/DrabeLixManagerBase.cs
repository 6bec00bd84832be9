/*
 * Gives the manager classes shared SQLite access. Each operation opens a new connection to the
 * database named by DbName, does its work under one static lock and then disposes the connection.
 * The connection factory is taken from the MvvmCross service provider the first time it is needed.
 * SaveItem and DeleteItem log any failure and rethrow it unchanged, so callers still see the
 * exception.
 */
using Cirrious.MvvmCross.ExtensionMethods;
using Cirrious.MvvmCross.Interfaces.ServiceProvider;
using Cirrious.MvvmCross.Plugins.Sqlite;
using System;
using DrabeLix.Common.Log;

namespace DrabeLix.Common.Managers
{
    public class DrabeLixManagerBase : IMvxServiceConsumer<ISQLiteConnectionFactory>
    {
        /// <summary>
        /// Backing field that stays null until SqliteConnectionFactory is first read, which fills
        /// it from the service provider.
        /// </summary>
        private ISQLiteConnectionFactory sqliteConnectionFactory;

        protected ISQLiteConnectionFactory SqliteConnectionFactory
        {
            get
            {
                return sqliteConnectionFactory ?? (sqliteConnectionFactory = this.GetService<ISQLiteConnectionFactory>());
            }
        }

        public const string DbName = "DrabeLix";
        /// <summary>
        /// The lock object is static, so every instance of every subclass shares it, and all
        /// database work that takes it runs one call at a time.
        /// </summary>
        protected static readonly object Locker = new object();

        private static readonly ILog Log = LogManager.GetLogger(typeof(DrabeLixManagerBase));

        public void Initialize<TEntity>() where TEntity : IBusinessEntity, new()
        {
            lock (Locker)
            {
                using (var connection = GetConnection())
                {
                    connection.CreateTable<TEntity>();
                }
            }
        }

        public virtual int SaveItem<TEntity>(TEntity item) where TEntity : IBusinessEntity, new()
        {
            try
            {
                lock (Locker)
                {
                    using (var connection = GetConnection())
                    {
                        return connection.SaveItem(item);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Cannot save item for DrabeLix.", e);
                // A bare throw keeps the original stack trace after the failure is logged.
                throw;
            }
        }

        public virtual int DeleteItem<TEntity>(int id) where TEntity : IBusinessEntity, new()
        {
            try
            {
                lock (Locker)
                {
                    using (var connection = GetConnection())
                    {
                        return connection.DeleteItem<TEntity>(id);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("Cannot delete item for DrabeLix.", e);
                throw;
            }
        }

        /// <summary>
        /// Returns a new connection on each call. The caller owns it and must dispose it, as every
        /// method here does with a using block.
        /// </summary>
        public ISQLiteConnection GetConnection()
        {
            return SqliteConnectionFactory.Create(DbName);
        }
    }
}
