-- Tables of the start's product parts: users, their permissions, failed logins and contracts.
CREATE TABLE IF NOT EXISTS users (
    id            serial PRIMARY KEY,
    user_name     varchar(20) NOT NULL UNIQUE,
    password_hash char(64) NOT NULL,
    full_name     varchar(100)
);

CREATE TABLE IF NOT EXISTS user_permissions (
    user_id    integer NOT NULL REFERENCES users(id) ON DELETE CASCADE,
    permission varchar(100) NOT NULL,
    PRIMARY KEY (user_id, permission)
);

CREATE TABLE IF NOT EXISTS failed_logins (
    id           serial PRIMARY KEY,
    user_name    varchar(20) NOT NULL,
    attempted_at timestamp NOT NULL DEFAULT now(),
    operate_date date NOT NULL
);

CREATE TABLE IF NOT EXISTS contracts (
    contract_no varchar(50) NOT NULL,
    valid_from  date NOT NULL,
    valid_to    date
);

-- The first user: admin, password admin (SHA-256, hex).
INSERT INTO users (user_name, password_hash, full_name)
VALUES ('admin', encode(sha256('admin'::bytea), 'hex'), 'Administrator')
ON CONFLICT (user_name) DO NOTHING;

INSERT INTO user_permissions (user_id, permission)
SELECT id, 'ClearFailedLogins' FROM users WHERE user_name = 'admin'
ON CONFLICT DO NOTHING;
