-- Stand-in for Oracle's one-row DUAL table, which PostgreSQL does not have.
CREATE VIEW DUAL AS SELECT 'X'::varchar(1) AS DUMMY;
