-- Functions, operators and catalog views that give PostgreSQL the T-SQL behaviour the translator relies on.
-- Run (idempotently) by the SQL Server stand-in at start; everything lives in schema public.
CREATE TABLE IF NOT EXISTS public.ss_procs (db text, name text, body text, PRIMARY KEY (db, name));
CREATE TABLE IF NOT EXISTS public.ss_names (db text, lname text, name text, PRIMARY KEY (db, lname));
CREATE TABLE IF NOT EXISTS public.ss_colnames (db text, tbl text, lname text, name text, PRIMARY KEY (db, tbl, lname));

-- int -> boolean on assignment (INSERT INTO t(bitcol) VALUES (1)), as SQL Server converts int to bit.
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype AND castcontext = 'e';

CREATE OR REPLACE FUNCTION public.ss_getdate() RETURNS timestamp LANGUAGE sql VOLATILE AS $$ SELECT date_trunc('milliseconds', clock_timestamp()::timestamp) $$;
CREATE OR REPLACE FUNCTION public.ss_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$ BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;
CREATE OR REPLACE FUNCTION public.ss_ident_current(t text) RETURNS numeric LANGUAGE plpgsql VOLATILE AS $$
DECLARE s text; v numeric;
BEGIN
  SELECT pg_get_serial_sequence(c.oid::regclass::text, a.attname) INTO s FROM pg_class c JOIN pg_attribute a ON a.attrelid = c.oid
   WHERE c.oid = to_regclass(quote_ident(lower(regexp_replace(t, '^.*[.]|\[|\]', '', 'g')))) AND a.attidentity <> '' LIMIT 1;
  IF s IS NULL THEN RETURN NULL; END IF;
  EXECUTE 'SELECT last_value FROM ' || s INTO v; RETURN v;
END $$;

-- dates
CREATE OR REPLACE FUNCTION public.ss_dt(timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION public.ss_dt(timestamptz) RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT $1::timestamp $$;
CREATE OR REPLACE FUNCTION public.ss_dt(date) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1::timestamp $$;
CREATE OR REPLACE FUNCTION public.ss_dt(integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT timestamp '1900-01-01' + $1 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION public.ss_dt(numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT timestamp '1900-01-01' + $1 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION public.ss_dt(text) RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT CASE WHEN btrim($1) = '' THEN timestamp '1900-01-01' ELSE btrim(regexp_replace($1, '^(\s*\d{4}-\d{1,2}-\d{1,2}[ T]\d{1,2}:\d{2}:\d{2}):(\d{1,3}\s*)$', '\1.\2'))::timestamp END $$;
CREATE OR REPLACE FUNCTION public.ss_part(p text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
 SELECT CASE lower(p) WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter'
  WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week'
  WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute' WHEN 'ss' THEN 'second' WHEN 's' THEN 'second'
  WHEN 'ms' THEN 'millisecond' WHEN 'dy' THEN 'dayofyear' WHEN 'y' THEN 'dayofyear' WHEN 'dw' THEN 'weekday' WHEN 'w' THEN 'weekday'
  ELSE lower(p) END $$;
CREATE OR REPLACE FUNCTION public.ss_datediff(p text, a timestamp, b timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
 SELECT CASE ss_part(p)
  WHEN 'year' THEN extract(year from b)::int - extract(year from a)::int
  WHEN 'quarter' THEN (extract(year from b)::int * 4 + extract(quarter from b)::int) - (extract(year from a)::int * 4 + extract(quarter from a)::int)
  WHEN 'month' THEN (extract(year from b)::int * 12 + extract(month from b)::int) - (extract(year from a)::int * 12 + extract(month from a)::int)
  WHEN 'day' THEN b::date - a::date
  WHEN 'dayofyear' THEN b::date - a::date
  WHEN 'week' THEN ((b::date - extract(dow from b)::int) - (a::date - extract(dow from a)::int)) / 7
  WHEN 'hour' THEN ((extract(epoch from date_trunc('hour', b)) - extract(epoch from date_trunc('hour', a))) / 3600)::int
  WHEN 'minute' THEN ((extract(epoch from date_trunc('minute', b)) - extract(epoch from date_trunc('minute', a))) / 60)::int
  WHEN 'second' THEN (extract(epoch from date_trunc('second', b)) - extract(epoch from date_trunc('second', a)))::int
  WHEN 'millisecond' THEN ((extract(epoch from b) - extract(epoch from a)) * 1000)::bigint::int
  ELSE NULL END $$;
CREATE OR REPLACE FUNCTION public.ss_dateadd(p text, n numeric, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
 SELECT CASE ss_part(p)
  WHEN 'year' THEN d + trunc(n)::int * interval '1 year'
  WHEN 'quarter' THEN d + trunc(n)::int * interval '3 month'
  WHEN 'month' THEN d + trunc(n)::int * interval '1 month'
  WHEN 'week' THEN d + trunc(n)::int * interval '7 day'
  WHEN 'hour' THEN d + trunc(n)::int * interval '1 hour'
  WHEN 'minute' THEN d + trunc(n)::int * interval '1 minute'
  WHEN 'second' THEN d + trunc(n)::int * interval '1 second'
  WHEN 'millisecond' THEN d + trunc(n)::int * interval '1 millisecond'
  ELSE d + trunc(n)::int * interval '1 day' END $$;
CREATE OR REPLACE FUNCTION public.ss_datepart(p text, d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
 SELECT CASE ss_part(p)
  WHEN 'weekday' THEN extract(dow from d)::int + 1
  WHEN 'dayofyear' THEN extract(doy from d)::int
  WHEN 'week' THEN ((extract(doy from d)::int + extract(dow from date_trunc('year', d))::int - 1) / 7) + 1
  WHEN 'millisecond' THEN (extract(milliseconds from d)::int % 1000)
  WHEN 'second' THEN floor(extract(second from d))::int
  ELSE date_part(ss_part(p), d)::int END $$;
CREATE OR REPLACE FUNCTION public.ss_datename(p text, d timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
 SELECT CASE ss_part(p) WHEN 'month' THEN trim(to_char(d, 'Month')) WHEN 'weekday' THEN trim(to_char(d, 'Day')) ELSE ss_datepart(p, d)::text END $$;
CREATE OR REPLACE FUNCTION public.ss_isdate(text) RETURNS integer LANGUAGE plpgsql IMMUTABLE AS $$ BEGIN PERFORM $1::timestamp; RETURN 1; EXCEPTION WHEN others THEN RETURN 0; END $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(d timestamp, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$
 SELECT CASE style
  WHEN 1 THEN to_char(d, 'MM/DD/YY') WHEN 101 THEN to_char(d, 'MM/DD/YYYY')
  WHEN 2 THEN to_char(d, 'YY.MM.DD') WHEN 102 THEN to_char(d, 'YYYY.MM.DD')
  WHEN 3 THEN to_char(d, 'DD/MM/YY') WHEN 103 THEN to_char(d, 'DD/MM/YYYY')
  WHEN 4 THEN to_char(d, 'DD.MM.YY') WHEN 104 THEN to_char(d, 'DD.MM.YYYY')
  WHEN 5 THEN to_char(d, 'DD-MM-YY') WHEN 105 THEN to_char(d, 'DD-MM-YYYY')
  WHEN 8 THEN to_char(d, 'HH24:MI:SS') WHEN 108 THEN to_char(d, 'HH24:MI:SS') WHEN 24 THEN to_char(d, 'HH24:MI:SS')
  WHEN 10 THEN to_char(d, 'MM-DD-YY') WHEN 110 THEN to_char(d, 'MM-DD-YYYY')
  WHEN 11 THEN to_char(d, 'YY/MM/DD') WHEN 111 THEN to_char(d, 'YYYY/MM/DD')
  WHEN 12 THEN to_char(d, 'YYMMDD') WHEN 112 THEN to_char(d, 'YYYYMMDD')
  WHEN 14 THEN to_char(d, 'HH24:MI:SS:MS') WHEN 114 THEN to_char(d, 'HH24:MI:SS:MS')
  WHEN 20 THEN to_char(d, 'YYYY-MM-DD HH24:MI:SS') WHEN 120 THEN to_char(d, 'YYYY-MM-DD HH24:MI:SS')
  WHEN 21 THEN to_char(d, 'YYYY-MM-DD HH24:MI:SS.MS') WHEN 121 THEN to_char(d, 'YYYY-MM-DD HH24:MI:SS.MS')
  WHEN 23 THEN to_char(d, 'YYYY-MM-DD')
  WHEN 126 THEN to_char(d, 'YYYY-MM-DD"T"HH24:MI:SS.MS') WHEN 127 THEN to_char(d, 'YYYY-MM-DD"T"HH24:MI:SS.MS')
  ELSE to_char(d, 'Mon DD YYYY FMHH12:MIAM') END $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(d date, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT ss_tostr(d::timestamp, style) $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(d timestamptz, style integer) RETURNS text LANGUAGE sql STABLE AS $$ SELECT ss_tostr(d::timestamp, style) $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(x text, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(x anyelement, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x::text $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(x timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT to_char(x, 'YYYY-MM-DD HH24:MI:SS') $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(x date) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT to_char(x, 'YYYY-MM-DD') $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(x boolean) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN x THEN '1' ELSE '0' END $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(x text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x $$;
CREATE OR REPLACE FUNCTION public.ss_tostr(x anyelement) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x::text $$;
CREATE OR REPLACE FUNCTION public.ss_format(x timestamp, f text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
 SELECT to_char(x, replace(replace(replace(replace(replace(replace(replace(f, 'yyyy', 'YYYY'), 'dd', 'DD'), 'HH', 'HH24'), 'mm', 'MI'), 'ss', 'SS'), 'fff', 'MS'), 'yy', 'YY')) $$;
CREATE OR REPLACE FUNCTION public.ss_format(x anyelement, f text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT x::text $$;

-- numbers / conversions
CREATE OR REPLACE FUNCTION public.ss_int(integer) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION public.ss_int(bigint) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION public.ss_int(numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1) $$;
CREATE OR REPLACE FUNCTION public.ss_int(double precision) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT trunc($1)::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_int(boolean) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN $1 THEN 1 ELSE 0 END $$;
CREATE OR REPLACE FUNCTION public.ss_int(text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN btrim($1) = '' THEN 0 ELSE btrim($1)::numeric END $$;
CREATE OR REPLACE FUNCTION public.ss_int(bytea) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT ('x' || lpad(right(encode($1, 'hex'), 16), 16, '0'))::bit(64)::bigint $$;
CREATE OR REPLACE FUNCTION public.ss_bit(boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION public.ss_bit(numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> 0 $$;
CREATE OR REPLACE FUNCTION public.ss_bit(text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN lower(btrim($1)) IN ('true', '1') THEN true WHEN lower(btrim($1)) IN ('false', '0') THEN false ELSE btrim($1)::numeric <> 0 END $$;
CREATE OR REPLACE FUNCTION public.ss_bin(bytea) RETURNS bytea LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION public.ss_bin(text) RETURNS bytea LANGUAGE sql IMMUTABLE AS $$ SELECT convert_to($1, 'UTF8') $$;
CREATE OR REPLACE FUNCTION public.ss_bin(uuid) RETURNS bytea LANGUAGE sql IMMUTABLE AS $$ SELECT decode(replace($1::text, '-', ''), 'hex') $$;
CREATE OR REPLACE FUNCTION public.ss_bin(bigint) RETURNS bytea LANGUAGE sql IMMUTABLE AS $$ SELECT decode(lpad(to_hex($1), 16, '0'), 'hex') $$;
CREATE OR REPLACE FUNCTION public.ss_isnumeric(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN $1 ~ '^\s*[-+]?\$?(\d[\d,]*\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' THEN 1 ELSE 0 END $$;

-- ISNULL(a, b): the type of a, converting b as SQL Server would
CREATE OR REPLACE FUNCTION public.ss_isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2 <> 0) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(boolean, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, ss_bit($2)) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(integer, text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, ss_int($2)::integer) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(bigint, text) RETURNS bigint LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, ss_int($2)::bigint) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(numeric, text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, CASE WHEN btrim($2) = '' THEN 0 ELSE $2::numeric END) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(uuid, text) RETURNS uuid LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2::uuid) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(timestamp, text) RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT coalesce($1, ss_dt($2)) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(text, integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2::text) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(text, numeric) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2::text) $$;
CREATE OR REPLACE FUNCTION public.ss_isnull(text, uuid) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce($1, $2::text) $$;

-- strings
CREATE OR REPLACE FUNCTION public.ss_charindex(n text, h text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT strpos(lower(h), lower(n)) $$;
CREATE OR REPLACE FUNCTION public.ss_charindex(n text, h text, s integer) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
 SELECT CASE WHEN coalesce(s, 1) <= 1 THEN strpos(lower(h), lower(n)) WHEN strpos(lower(substr(h, s)), lower(n)) = 0 THEN 0 ELSE strpos(lower(substr(h, s)), lower(n)) + s - 1 END $$;
CREATE OR REPLACE FUNCTION public.ss_stuff(s text, st integer, l integer, r text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
 SELECT CASE WHEN st < 1 OR st > length(s) + 1 OR l < 0 THEN NULL ELSE overlay(s placing coalesce(r, '') from st for l) END $$;
CREATE OR REPLACE FUNCTION public.ss_likerx(p text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
 SELECT replace(replace(regexp_replace(p, '([.^$()+*?{}|\\])', '\\\1', 'g'), '%', '.*'), '_', '.') $$;
CREATE OR REPLACE FUNCTION public.ss_patindex(p text, s text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
 SELECT coalesce(regexp_instr(s, (CASE WHEN left(p, 1) = '%' THEN '' ELSE '^' END) || ss_likerx(regexp_replace(regexp_replace(p, '^%', ''), '%$', '')) || (CASE WHEN right(p, 1) = '%' THEN '' ELSE '$' END), 1, 1, 0, 'i'), 0) $$;
-- T-SQL LIKE pattern -> PostgreSQL LIKE pattern (backslash is no escape in T-SQL; [%] [_] [[] literals)
CREATE OR REPLACE FUNCTION public.ss_like(p text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
 SELECT replace(replace(replace(replace(p, '\', '\\'), '[%]', '\%'), '[_]', '\_'), '[[]', '[') $$;
CREATE OR REPLACE FUNCTION public.ss_object_id(n text) RETURNS integer LANGUAGE plpgsql STABLE AS $$
DECLARE parts text[]; b text; s text; r oid;
BEGIN
  parts := string_to_array(replace(replace(n, '[', ''), ']', ''), '.');
  b := lower(parts[array_length(parts, 1)]);
  IF left(b, 1) = '#' THEN RETURN to_regclass(quote_ident(b))::oid::int; END IF;
  s := CASE WHEN array_length(parts, 1) >= 3 AND parts[1] <> '' AND lower(parts[1]) <> 'tempdb' THEN lower(parts[1]) ELSE current_schema() END;
  r := to_regclass(quote_ident(s) || '.' || quote_ident(b));
  IF r IS NOT NULL THEN RETURN r::int; END IF;
  SELECT p.oid INTO r FROM pg_proc p JOIN pg_namespace ns ON ns.oid = p.pronamespace WHERE ns.nspname = s AND p.proname = b LIMIT 1;
  IF r IS NOT NULL THEN RETURN r::int; END IF;
  IF EXISTS (SELECT 1 FROM public.ss_procs WHERE db = s AND name = b) THEN RETURN abs(hashtext(s || '.' || b)); END IF;
  RETURN NULL;
END $$;

-- aggregates with T-SQL result types (SUM(int) is int, AVG(int) is int)
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_proc WHERE proname = 'ss_sum') THEN
    CREATE AGGREGATE public.ss_sum(integer) (SFUNC = int4pl, STYPE = integer);
    CREATE AGGREGATE public.ss_sum(bigint) (SFUNC = int8pl, STYPE = bigint);
    CREATE AGGREGATE public.ss_sum(numeric) (SFUNC = numeric_add, STYPE = numeric);
    CREATE AGGREGATE public.ss_sum(double precision) (SFUNC = float8pl, STYPE = double precision);
  END IF;
END $$;
CREATE OR REPLACE FUNCTION public.ss_avg_int_final(bigint[]) RETURNS integer LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN $1[1] = 0 THEN NULL ELSE ($1[2] / $1[1])::int END $$;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_proc WHERE proname = 'ss_avg') THEN
    CREATE AGGREGATE public.ss_avg(integer) (SFUNC = int4_avg_accum, STYPE = bigint[], FINALFUNC = ss_avg_int_final, INITCOND = '{0,0}');
    CREATE AGGREGATE public.ss_avg(numeric) (SFUNC = numeric_avg_accum, STYPE = internal, FINALFUNC = numeric_avg, COMBINEFUNC = numeric_avg_combine, SERIALFUNC = numeric_avg_serialize, DESERIALFUNC = numeric_avg_deserialize);
    CREATE AGGREGATE public.ss_avg(double precision) (SFUNC = float8_accum, STYPE = double precision[], FINALFUNC = float8_avg, INITCOND = '{0,0,0}');
  END IF;
END $$;

-- operators: string + string, and comparisons SQL Server makes by implicit conversion
CREATE OR REPLACE FUNCTION public.ss_cat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 || $2 $$;
CREATE OR REPLACE FUNCTION public.ss_eq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION public.ss_ne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION public.ss_eq(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT ($1 <> 0) = $2 $$;
CREATE OR REPLACE FUNCTION public.ss_ne(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT ($1 <> 0) <> $2 $$;
CREATE OR REPLACE FUNCTION public.ss_eq(uuid, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = $2::uuid $$;
CREATE OR REPLACE FUNCTION public.ss_ne(uuid, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> $2::uuid $$;
CREATE OR REPLACE FUNCTION public.ss_eq(text, uuid) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::uuid = $2 $$;
CREATE OR REPLACE FUNCTION public.ss_ne(text, uuid) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::uuid <> $2 $$;
CREATE OR REPLACE FUNCTION public.ss_eq(text, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric = $2 $$;
CREATE OR REPLACE FUNCTION public.ss_ne(text, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric <> $2 $$;
CREATE OR REPLACE FUNCTION public.ss_lt(text, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric < $2 $$;
CREATE OR REPLACE FUNCTION public.ss_gt(text, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric > $2 $$;
CREATE OR REPLACE FUNCTION public.ss_le(text, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric <= $2 $$;
CREATE OR REPLACE FUNCTION public.ss_ge(text, numeric) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric >= $2 $$;
CREATE OR REPLACE FUNCTION public.ss_eq(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = $2::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_ne(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> $2::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_lt(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 < $2::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_gt(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 > $2::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_le(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <= $2::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_ge(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$ SELECT $1 >= $2::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_eq(timestamp, text) RETURNS boolean LANGUAGE sql STABLE AS $$ SELECT $1 = ss_dt($2) $$;
CREATE OR REPLACE FUNCTION public.ss_lt(timestamp, text) RETURNS boolean LANGUAGE sql STABLE AS $$ SELECT $1 < ss_dt($2) $$;
CREATE OR REPLACE FUNCTION public.ss_gt(timestamp, text) RETURNS boolean LANGUAGE sql STABLE AS $$ SELECT $1 > ss_dt($2) $$;
CREATE OR REPLACE FUNCTION public.ss_le(timestamp, text) RETURNS boolean LANGUAGE sql STABLE AS $$ SELECT $1 <= ss_dt($2) $$;
CREATE OR REPLACE FUNCTION public.ss_ge(timestamp, text) RETURNS boolean LANGUAGE sql STABLE AS $$ SELECT $1 >= ss_dt($2) $$;
CREATE OR REPLACE FUNCTION public.ss_addd(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 + $2 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION public.ss_subd(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 - $2 * interval '1 day' $$;
DO $$
DECLARE o record;
BEGIN
  FOR o IN SELECT * FROM (VALUES
    ('+', 'text', 'text', 'ss_cat'),
    ('=', 'boolean', 'integer', 'ss_eq'), ('<>', 'boolean', 'integer', 'ss_ne'),
    ('=', 'integer', 'boolean', 'ss_eq'), ('<>', 'integer', 'boolean', 'ss_ne'),
    ('=', 'uuid', 'text', 'ss_eq'), ('<>', 'uuid', 'text', 'ss_ne'),
    ('=', 'text', 'uuid', 'ss_eq'), ('<>', 'text', 'uuid', 'ss_ne'),
    ('=', 'text', 'numeric', 'ss_eq'), ('<>', 'text', 'numeric', 'ss_ne'), ('<', 'text', 'numeric', 'ss_lt'), ('>', 'text', 'numeric', 'ss_gt'), ('<=', 'text', 'numeric', 'ss_le'), ('>=', 'text', 'numeric', 'ss_ge'),
    ('=', 'numeric', 'text', 'ss_eq'), ('<>', 'numeric', 'text', 'ss_ne'), ('<', 'numeric', 'text', 'ss_lt'), ('>', 'numeric', 'text', 'ss_gt'), ('<=', 'numeric', 'text', 'ss_le'), ('>=', 'numeric', 'text', 'ss_ge'),
    ('=', 'timestamp', 'text', 'ss_eq'), ('<', 'timestamp', 'text', 'ss_lt'), ('>', 'timestamp', 'text', 'ss_gt'), ('<=', 'timestamp', 'text', 'ss_le'), ('>=', 'timestamp', 'text', 'ss_ge'),
    ('+', 'timestamp', 'numeric', 'ss_addd'), ('-', 'timestamp', 'numeric', 'ss_subd')
  ) v(op, l, r, f) LOOP
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = o.op AND oprleft = o.l::regtype AND oprright = o.r::regtype) THEN
      EXECUTE format('CREATE OPERATOR public.%s (LEFTARG = %s, RIGHTARG = %s, FUNCTION = public.%s)', o.op, o.l, o.r, o.f);
    END IF;
  END LOOP;
END $$;

-- a little of SQL Server's catalog, for scripts that test whether an object exists
CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE VIEW sys.objects AS
  SELECT c.relname::text AS name, c.oid::int AS object_id, (CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END)::text AS type, 1 AS schema_id, c.oid::int AS id, (CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END)::text AS xtype
    FROM pg_class c WHERE c.relnamespace = current_schema()::regnamespace AND c.relkind IN ('r', 'v', 'p')
  UNION ALL SELECT p.proname::text, p.oid::int, (CASE WHEN p.proretset THEN 'TF' ELSE 'FN' END)::text, 1, p.oid::int, (CASE WHEN p.proretset THEN 'TF' ELSE 'FN' END)::text
    FROM pg_proc p WHERE p.pronamespace = current_schema()::regnamespace
  UNION ALL SELECT name, abs(hashtext(db || '.' || name)), 'P', 1, abs(hashtext(db || '.' || name)), 'P' FROM public.ss_procs WHERE db = current_schema();
CREATE OR REPLACE VIEW sys.sysobjects AS SELECT * FROM sys.objects;
CREATE OR REPLACE VIEW sys.tables AS SELECT * FROM sys.objects WHERE type = 'U';
CREATE OR REPLACE VIEW sys.views AS SELECT * FROM sys.objects WHERE type = 'V';
CREATE OR REPLACE VIEW sys.procedures AS SELECT * FROM sys.objects WHERE type = 'P';
CREATE OR REPLACE VIEW sys.columns AS
  SELECT a.attname::text AS name, a.attrelid::int AS object_id, a.attnum::int AS column_id, a.attrelid::int AS id
    FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid WHERE c.relnamespace = current_schema()::regnamespace AND a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW sys.syscolumns AS SELECT * FROM sys.columns;

-- after explicit inserts into identity columns (SET IDENTITY_INSERT ... OFF, script loads): continue after the largest value
CREATE OR REPLACE FUNCTION public.ss_resync_identity(t regclass) RETURNS void LANGUAGE plpgsql AS $$
DECLARE a text; s text; m bigint;
BEGIN
  IF t IS NULL THEN RETURN; END IF;
  SELECT attname INTO a FROM pg_attribute WHERE attrelid = t AND attidentity <> '' AND attnum > 0 LIMIT 1;
  IF a IS NULL THEN RETURN; END IF;
  s := pg_get_serial_sequence(t::text, a);
  EXECUTE format('SELECT max(%I) FROM %s', a, t) INTO m;
  IF m IS NOT NULL THEN PERFORM setval(s, m); END IF;
END $$;

-- varchar + number is numeric addition in T-SQL (the string converts to a number)
CREATE OR REPLACE FUNCTION public.ss_addn(text, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric + $2 $$;
CREATE OR REPLACE FUNCTION public.ss_addn(numeric, text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT $1 + $2::numeric $$;
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'numeric'::regtype) THEN
    CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = numeric, FUNCTION = public.ss_addn);
    CREATE OPERATOR public.+ (LEFTARG = numeric, RIGHTARG = text, FUNCTION = public.ss_addn);
  END IF;
END $$;
-- and so are -, * and / between a number and a varchar (numeric has the higher type precedence)
CREATE OR REPLACE FUNCTION public.ss_subn(text, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric - $2 $$;
CREATE OR REPLACE FUNCTION public.ss_subn(numeric, text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT $1 - $2::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_muln(text, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric * $2 $$;
CREATE OR REPLACE FUNCTION public.ss_muln(numeric, text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT $1 * $2::numeric $$;
CREATE OR REPLACE FUNCTION public.ss_divn(text, numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT $1::numeric / $2 $$;
CREATE OR REPLACE FUNCTION public.ss_divn(numeric, text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT $1 / $2::numeric $$;
DO $$
DECLARE o record;
BEGIN
  FOR o IN SELECT * FROM (VALUES ('-', 'ss_subn'), ('*', 'ss_muln'), ('/', 'ss_divn')) v(op, f), (VALUES ('text', 'numeric'), ('numeric', 'text')) a(l, r) LOOP
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = o.op AND oprleft = o.l::regtype AND oprright = o.r::regtype) THEN
      EXECUTE format('CREATE OPERATOR public.%s (LEFTARG = %s, RIGHTARG = %s, FUNCTION = public.%s)', o.op, o.l, o.r, o.f);
    END IF;
  END LOOP;
END $$;
-- a varchar CASE result among number results converts to the number (Interp.cs CaseNumFix)
CREATE OR REPLACE FUNCTION public.ss_num(text) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN btrim($1) = '' THEN 0 ELSE btrim($1)::numeric END $$;
