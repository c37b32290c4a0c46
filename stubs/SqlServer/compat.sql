-- Stand-in for SQL Server, over PostgreSQL: what the T-SQL rewrite (TSqlRewriter.cs) can't carry, given to PostgreSQL.
-- Load it into the database before the schema. It can be loaded again: every object is created or replaced.
SET client_min_messages = warning;

-- A bit compared with 1/0: LINQ to SQL tests a bool column as "col = 1" or "col = @p0" with an Int32 parameter.
CREATE OR REPLACE FUNCTION public.sqlserver_bool_eq_int(boolean, integer) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS $$ SELECT $1 = ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION public.sqlserver_bool_ne_int(boolean, integer) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS $$ SELECT $1 <> ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION public.sqlserver_int_eq_bool(integer, boolean) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS $$ SELECT ($1 <> 0) = $2 $$;
CREATE OR REPLACE FUNCTION public.sqlserver_int_ne_bool(integer, boolean) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS $$ SELECT ($1 <> 0) <> $2 $$;

DROP OPERATOR IF EXISTS public.= (boolean, integer);
DROP OPERATOR IF EXISTS public.<> (boolean, integer);
DROP OPERATOR IF EXISTS public.= (integer, boolean);
DROP OPERATOR IF EXISTS public.<> (integer, boolean);
CREATE OPERATOR public.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.sqlserver_bool_eq_int,
    COMMUTATOR = =, NEGATOR = <>);
CREATE OPERATOR public.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.sqlserver_bool_ne_int,
    COMMUTATOR = <>, NEGATOR = =);
CREATE OPERATOR public.= (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.sqlserver_int_eq_bool,
    COMMUTATOR = =, NEGATOR = <>);
CREATE OPERATOR public.<> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.sqlserver_int_ne_bool,
    COMMUTATOR = <>, NEGATOR = =);

-- String concatenation with +.
CREATE OR REPLACE FUNCTION public.sqlserver_concat(text, text) RETURNS text
    LANGUAGE sql IMMUTABLE AS $$ SELECT $1 || $2 $$;
DROP OPERATOR IF EXISTS public.+ (text, text);
CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = public.sqlserver_concat);

-- String functions.
CREATE OR REPLACE FUNCTION public.len(text) RETURNS integer
    LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim($1, ' ')) $$;
CREATE OR REPLACE FUNCTION public.datalength(text) RETURNS integer
    LANGUAGE sql IMMUTABLE AS $$ SELECT 2 * length($1) $$;
CREATE OR REPLACE FUNCTION public.charindex(text, text) RETURNS integer
    LANGUAGE sql IMMUTABLE AS $$ SELECT strpos($2, $1) $$;
CREATE OR REPLACE FUNCTION public.charindex(text, text, integer) RETURNS integer
    LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN strpos(substr($2, greatest($3, 1)), $1) = 0 THEN 0
                ELSE strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 END $$;
CREATE OR REPLACE FUNCTION public.space(integer) RETURNS text
    LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(' ', $1) $$;
CREATE OR REPLACE FUNCTION public.stuff(text, integer, integer, text) RETURNS text
    LANGUAGE sql IMMUTABLE AS $$ SELECT overlay($1 placing $4 from $2 for $3) $$;

-- Dates and times (timestamp without time zone, like SQL Server's datetime).
CREATE OR REPLACE FUNCTION public.getdate() RETURNS timestamp
    LANGUAGE sql STABLE AS $$ SELECT LOCALTIMESTAMP $$;
CREATE OR REPLACE FUNCTION public.sysdatetime() RETURNS timestamp
    LANGUAGE sql STABLE AS $$ SELECT LOCALTIMESTAMP $$;
CREATE OR REPLACE FUNCTION public.getutcdate() RETURNS timestamp
    LANGUAGE sql STABLE AS $$ SELECT CURRENT_TIMESTAMP AT TIME ZONE 'UTC' $$;

-- DATEPART(part, d): the rewrite passes the part as text ('year', 'month', ...), abbreviations included.
CREATE OR REPLACE FUNCTION public.datepart(text, timestamp) RETURNS integer
    LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE lower($1)
        WHEN 'year' THEN extract(year FROM $2) WHEN 'yy' THEN extract(year FROM $2) WHEN 'yyyy' THEN extract(year FROM $2)
        WHEN 'quarter' THEN extract(quarter FROM $2) WHEN 'qq' THEN extract(quarter FROM $2) WHEN 'q' THEN extract(quarter FROM $2)
        WHEN 'month' THEN extract(month FROM $2) WHEN 'mm' THEN extract(month FROM $2) WHEN 'm' THEN extract(month FROM $2)
        WHEN 'dayofyear' THEN extract(doy FROM $2) WHEN 'dy' THEN extract(doy FROM $2) WHEN 'y' THEN extract(doy FROM $2)
        WHEN 'day' THEN extract(day FROM $2) WHEN 'dd' THEN extract(day FROM $2) WHEN 'd' THEN extract(day FROM $2)
        WHEN 'week' THEN floor((extract(doy FROM $2) - 1 + extract(dow FROM date_trunc('year', $2))) / 7) + 1
        WHEN 'wk' THEN floor((extract(doy FROM $2) - 1 + extract(dow FROM date_trunc('year', $2))) / 7) + 1
        WHEN 'ww' THEN floor((extract(doy FROM $2) - 1 + extract(dow FROM date_trunc('year', $2))) / 7) + 1
        WHEN 'weekday' THEN extract(dow FROM $2) + 1 WHEN 'dw' THEN extract(dow FROM $2) + 1 WHEN 'w' THEN extract(dow FROM $2) + 1
        WHEN 'hour' THEN extract(hour FROM $2) WHEN 'hh' THEN extract(hour FROM $2)
        WHEN 'minute' THEN extract(minute FROM $2) WHEN 'mi' THEN extract(minute FROM $2) WHEN 'n' THEN extract(minute FROM $2)
        WHEN 'second' THEN floor(extract(second FROM $2)) WHEN 'ss' THEN floor(extract(second FROM $2)) WHEN 's' THEN floor(extract(second FROM $2))
        WHEN 'millisecond' THEN floor(extract(milliseconds FROM $2)) - 1000 * floor(extract(second FROM $2))
        WHEN 'ms' THEN floor(extract(milliseconds FROM $2)) - 1000 * floor(extract(second FROM $2))
        WHEN 'microsecond' THEN extract(microseconds FROM $2) - 1000000 * floor(extract(second FROM $2))
        WHEN 'mcs' THEN extract(microseconds FROM $2) - 1000000 * floor(extract(second FROM $2))
    END::integer $$;

CREATE OR REPLACE FUNCTION public.sqlserver_datepart_interval(text) RETURNS interval
    LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE lower($1)
        WHEN 'year' THEN interval '1 year' WHEN 'yy' THEN interval '1 year' WHEN 'yyyy' THEN interval '1 year'
        WHEN 'quarter' THEN interval '3 months' WHEN 'qq' THEN interval '3 months' WHEN 'q' THEN interval '3 months'
        WHEN 'month' THEN interval '1 month' WHEN 'mm' THEN interval '1 month' WHEN 'm' THEN interval '1 month'
        WHEN 'dayofyear' THEN interval '1 day' WHEN 'dy' THEN interval '1 day' WHEN 'y' THEN interval '1 day'
        WHEN 'day' THEN interval '1 day' WHEN 'dd' THEN interval '1 day' WHEN 'd' THEN interval '1 day'
        WHEN 'weekday' THEN interval '1 day' WHEN 'dw' THEN interval '1 day' WHEN 'w' THEN interval '1 day'
        WHEN 'week' THEN interval '7 days' WHEN 'wk' THEN interval '7 days' WHEN 'ww' THEN interval '7 days'
        WHEN 'hour' THEN interval '1 hour' WHEN 'hh' THEN interval '1 hour'
        WHEN 'minute' THEN interval '1 minute' WHEN 'mi' THEN interval '1 minute' WHEN 'n' THEN interval '1 minute'
        WHEN 'second' THEN interval '1 second' WHEN 'ss' THEN interval '1 second' WHEN 's' THEN interval '1 second'
        WHEN 'millisecond' THEN interval '1 millisecond' WHEN 'ms' THEN interval '1 millisecond'
        WHEN 'microsecond' THEN interval '1 microsecond' WHEN 'mcs' THEN interval '1 microsecond'
    END $$;

-- DATEADD(part, n, d): n is cut to a whole number, as in T-SQL.
CREATE OR REPLACE FUNCTION public.dateadd(text, double precision, timestamp) RETURNS timestamp
    LANGUAGE sql IMMUTABLE AS $$ SELECT $3 + trunc($2) * public.sqlserver_datepart_interval($1) $$;

-- DATEDIFF(part, a, b): the number of part boundaries crossed from a to b, as in T-SQL.
CREATE OR REPLACE FUNCTION public.datediff(text, timestamp, timestamp) RETURNS integer
    LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE
        WHEN lower($1) IN ('year', 'yy', 'yyyy') THEN extract(year FROM $3) - extract(year FROM $2)
        WHEN lower($1) IN ('quarter', 'qq', 'q') THEN (extract(year FROM $3) - extract(year FROM $2)) * 4
            + extract(quarter FROM $3) - extract(quarter FROM $2)
        WHEN lower($1) IN ('month', 'mm', 'm') THEN (extract(year FROM $3) - extract(year FROM $2)) * 12
            + extract(month FROM $3) - extract(month FROM $2)
        WHEN lower($1) IN ('day', 'dd', 'd', 'dayofyear', 'dy', 'y', 'weekday', 'dw', 'w') THEN $3::date - $2::date
        WHEN lower($1) IN ('week', 'wk', 'ww') THEN
            (($3::date - extract(dow FROM $3)::integer) - ($2::date - extract(dow FROM $2)::integer)) / 7
        WHEN lower($1) IN ('hour', 'hh') THEN
            (extract(epoch FROM date_trunc('hour', $3)) - extract(epoch FROM date_trunc('hour', $2))) / 3600
        WHEN lower($1) IN ('minute', 'mi', 'n') THEN
            (extract(epoch FROM date_trunc('minute', $3)) - extract(epoch FROM date_trunc('minute', $2))) / 60
        WHEN lower($1) IN ('second', 'ss', 's') THEN
            extract(epoch FROM date_trunc('second', $3)) - extract(epoch FROM date_trunc('second', $2))
        WHEN lower($1) IN ('millisecond', 'ms') THEN
            extract(epoch FROM date_trunc('milliseconds', $3)) * 1000 - extract(epoch FROM date_trunc('milliseconds', $2)) * 1000
    END::integer $$;

CREATE OR REPLACE FUNCTION public.newid() RETURNS uuid
    LANGUAGE sql VOLATILE AS $$ SELECT gen_random_uuid() $$;
