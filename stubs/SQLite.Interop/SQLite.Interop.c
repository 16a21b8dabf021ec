/*
 * Stand-in for SQLite.Interop, the native half of System.Data.SQLite 1.0.115.5, for machines for which its
 * package ships none. System.Data.SQLite imports each native function under a hashed name: the plain
 * sqlite3_* ones are handed on to the system's libsqlite3, and its own *_interop functions are written here
 * from their managed callers.
 */
#include <string.h>
#include <sqlite3.h>

#define F(hash, function) \
	static void (*resolve_##hash(void))(void) { return (void (*)(void))function; } \
	void hash(void) __attribute__((ifunc("resolve_" #hash)));

F(SI9c6d7cd7b7d38055, sqlite3_step)
F(SIf8ee6276be88ce12, sqlite3_column_count)
F(SI4983499b64278231, sqlite3_column_type)
F(SIbff6307869d58daf, sqlite3_column_int)
F(SIf8364af380546f2d, sqlite3_column_int64)
F(SIde347320a2d725fa, sqlite3_bind_int)
F(SI2bc16556d60ccfcd, sqlite3_bind_text)
F(SI31a566678d8c54ab, sqlite3_bind_parameter_count)
F(SI8e33e5864c547f3f, sqlite3_busy_timeout)
F(SI3d45b939740dff51, sqlite3_get_autocommit)
F(SIa069da76968b7553, sqlite3_config)
F(SI00b5de0dbe05adc8, sqlite3_libversion_number)
F(SIea4313bfab0cfe57, sqlite3_rollback_hook)
F(SI3f8b1cdb4dc92eff, sqlite3_trace_v2)
F(SIfd52d1389825aac4, sqlite3_commit_hook)
F(SI546abd8b90c0f48d, sqlite3_update_hook)
F(SI2c7820fd77bf7594, sqlite3_set_authorizer)
F(SI4ceb9ee614df7639, sqlite3_busy_handler)
F(SI0a8f1a0337a9feb7, sqlite3_progress_handler)

static const char *with_length(const char *text, int *length)
{
	*length = text ? (int)strlen(text) : 0;
	return text;
}

static void last_rows_affected(sqlite3_context *context, int argc, sqlite3_value **argv)
{
	sqlite3_result_int(context, sqlite3_changes(sqlite3_context_db_handle(context)));
}

/* sqlite3_open_interop */
int SIfcfad09d1b0a60ec(const char *filename, const char *vfs, int flags, int extension_functions, sqlite3 **db)
{
	int result = sqlite3_open_v2(filename, db, flags, vfs);
	if (result == SQLITE_OK)
	{
		result = sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
	}
	return result;
}

/* sqlite3_close_interop */
int SIa1d7e21a548b910c(sqlite3 *db) { return sqlite3_close_v2(db); }
/* sqlite3_finalize_interop */
int SIdbbe1b52f304f379(sqlite3_stmt *statement) { return sqlite3_finalize(statement); }
/* sqlite3_reset_interop */
int SI7a4943591207dd14(sqlite3_stmt *statement) { return sqlite3_reset(statement); }
/* sqlite3_changes_interop */
int SI6e6c544c028b2de9(sqlite3 *db) { return sqlite3_changes(db); }

/* sqlite3_prepare_interop */
int SIdca7c218fe9393fb(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **statement, const char **remain, int *remaining_bytes)
{
	int result = sqlite3_prepare_v2(db, sql, bytes, statement, remain);
	*remaining_bytes = bytes - (int)(*remain - sql);
	return result;
}

/* sqlite3_errmsg_interop */
const char *SI9bf461db9bf83c22(sqlite3 *db, int *length) { return with_length(sqlite3_errmsg(db), length); }
/* sqlite3_column_name_interop */
const char *SI64119fb980b7e962(sqlite3_stmt *statement, int index, int *length) { return with_length(sqlite3_column_name(statement, index), length); }
/* sqlite3_column_decltype_interop */
const char *SI8dd2c969f2a6a31e(sqlite3_stmt *statement, int index, int *length) { return with_length(sqlite3_column_decltype(statement, index), length); }

/* sqlite3_column_text_interop */
const unsigned char *SIe2cb515ade8c0235(sqlite3_stmt *statement, int index, int *length)
{
	const unsigned char *text = sqlite3_column_text(statement, index);
	*length = sqlite3_column_bytes(statement, index);
	return text;
}

/* sqlite3_bind_parameter_name_interop */
const char *SIa9b758d3ae2e9aea(sqlite3_stmt *statement, int index, int *length) { return with_length(sqlite3_bind_parameter_name(statement, index), length); }
